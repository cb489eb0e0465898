// Stand-in for the reader device behind the wcl stand-in: the readers file that discovery,
// connect and pairing read, and the reader's data side, which echoes command lines and, after
// "/.up", receives an XModem (CRC-16) upload.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace wcl
{
    internal class Reader
    {
        private const byte SOH = 0x01, STX = 0x02, NAK = 0x15;

        /// <summary>Addresses of the readers that a client is linked to now.</summary>
        internal static readonly HashSet<string> Connected = new HashSet<string>();

        internal string Address, Name, Pin;
        internal bool InRange;

        private readonly List<byte> line = new List<byte>();
        private readonly List<byte> block = new List<byte>();
        private readonly MemoryStream image = new MemoryStream();
        private bool xmodem;
        private byte expected;
        private int blocks;

        /// <summary>The readers file: WCL_READERS, else readers.txt beside the program.</summary>
        internal static List<Reader> All()
        {
            string path = Environment.GetEnvironmentVariable("WCL_READERS");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "readers.txt");
            List<Reader> readers = new List<Reader>();
            foreach (string text in File.ReadAllLines(path))
            {
                string[] f = text.Split(',');
                if (text.StartsWith("#") || f.Length < 4)
                    continue;
                readers.Add(new Reader { Address = f[0].Trim(), Name = f[1].Trim(), Pin = f[2].Trim(), InRange = f[3].Trim() == "yes" });
            }
            return readers;
        }

        internal static Reader Find(string address, bool inRangeOnly)
        {
            return All().Find(r => r.Address == address && (r.InRange || !inRangeOnly));
        }

        /// <summary>Takes the bytes the client wrote and returns the reader's answer.</summary>
        internal byte[] Receive(byte[] data, uint size)
        {
            List<byte> answer = new List<byte>();
            for (int i = 0; i < size; i++)
            {
                byte b = data[i];
                if (!xmodem)
                {
                    if (b == '\n')
                        continue;
                    line.Add(b);
                    if (b != '\r')
                        continue;
                    answer.AddRange(line);
                    xmodem = Encoding.ASCII.GetString(line.ToArray()) == "/.up\r";
                    line.Clear();
                }
                else if (block.Count > 0 || b == SOH || b == STX)
                {
                    // A block: STX or SOH, number, its complement, 1024 or 128 bytes, CRC high, low.
                    block.Add(b);
                    if (block.Count == (block[0] == STX ? 1024 : 128) + 5)
                    {
                        answer.AddRange(Answer(block.ToArray()));
                        block.Clear();
                    }
                }
            }
            return answer.ToArray();
        }

        /// <summary>The next block number and its complement, or NAK NAK.</summary>
        private byte[] Answer(byte[] b)
        {
            int n = b.Length - 5;
            bool valid = b[2] == (byte)~b[1] && Crc(b, 3, n) == (b[n + 3] << 8 | b[n + 4]);
            if (valid && b[1] == expected)
            {
                image.Write(b, 3, n);
                blocks++;
                expected++;
            }
            else if (!valid || blocks == 0 || b[1] != (byte)(expected - 1))
                return new byte[] { NAK, NAK };
            return new byte[] { expected, (byte)~expected };
        }

        /// <summary>The link is closed: reports what was received and writes it to WCL_IMAGE.</summary>
        internal void Close()
        {
            Connected.Remove(Address);
            byte[] received = image.ToArray();
            Console.WriteLine("Reader " + Address + ": " + blocks + " blocks, " + received.Length + " bytes received, CRC "
                + (Crc(received, 0, received.Length) == 0 ? "ok" : "bad"));
            string path = Environment.GetEnvironmentVariable("WCL_IMAGE");
            if (!string.IsNullOrEmpty(path))
                File.WriteAllBytes(path, received);
        }

        /// <summary>CRC-16 of XModem: polynomial 0x1021, initial value 0.</summary>
        private static int Crc(byte[] buf, int offset, int len)
        {
            int crc = 0;
            for (int i = offset; i < offset + len; i++)
            {
                crc ^= buf[i] << 8;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (crc << 1 ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return crc;
        }
    }
}
