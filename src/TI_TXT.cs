using System;
using System.IO;

namespace GalteRex
{
    /// <summary>
    /// Reads a TI-TXT file: "@ADDR" (hex) sets the address, data lines hold hex bytes separated by
    /// spaces at consecutive addresses, and "q" ends the file. The image runs from startAddress up
    /// to, not including, endAddress; what the file doesn't cover holds the fill block, repeated.
    /// </summary>
    public class TI_TXT
    {
        public delegate void ByteParsedEventHandler(uint address);

        public event ByteParsedEventHandler ByteParsed;

        private string filename;
        private int startAddress, endAddress;
        private byte[] fillBlock;

        public TI_TXT(string filename, int startAddress, int endAddress, byte[] fillBlock)
        {
            this.filename = filename;
            this.startAddress = startAddress;
            this.endAddress = endAddress;
            this.fillBlock = fillBlock;
        }

        /// <summary>
        /// The file is read here, so that a ByteParsed handler attached after the constructor sees
        /// the address of each byte placed. Bytes outside the range are left out.
        /// </summary>
        public byte[] getBytes()
        {
            byte[] image = new byte[endAddress - startAddress];
            for (int i = 0; i < image.Length; i++)
            {
                image[i] = fillBlock[i % fillBlock.Length];
            }
            uint address = 0;
            foreach (string line in File.ReadAllLines(filename))
            {
                string text = line.Trim();
                if (text.StartsWith("q", StringComparison.OrdinalIgnoreCase))
                    break;
                if (text.StartsWith("@"))
                {
                    address = Convert.ToUInt32(text.Substring(1), 16);
                    continue;
                }
                foreach (string hex in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (address >= startAddress && address < endAddress)
                    {
                        image[address - startAddress] = Convert.ToByte(hex, 16);
                        if (this.ByteParsed != null) this.ByteParsed(address);
                    }
                    address++;
                }
            }
            return image;
        }
    }
}
