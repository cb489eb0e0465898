/*
 * Checks TI_TXT's placement, range cut and fill with a nine-byte image, and checks CRC16 against a
 * known value and its zero-remainder property.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace GalteRex.Tests
{
    public class TI_TXTTests
    {
        [Fact]
        public void SectionsLandAtTheirAddressesAndGapsHoldTheFillBlock()
        {
            string vpf = Path.GetTempFileName();
            // @0E puts 01 02 03 at 0x0E to 0x10, so only 03 lands in range. "@18 " and the padded
            // data line exercise the trimming.
            File.WriteAllText(vpf, "@0E\n01 02 03\n@14\n0a 0B\n@18 \n  FF 7e  \nq\n@10\n55\n");
            // The fill index is the offset from 0x10, so even offsets get 0xA0 and odd ones 0xA1:
            // 0x11 holds A1 and 0x12 holds A0.
            TI_TXT ti = new TI_TXT(vpf, 0x10, 0x19, new byte[] { 0xA0, 0xA1 });
            List<uint> parsed = new List<uint>();
            ti.ByteParsed += address => parsed.Add(address);

            byte[] image = ti.getBytes();

            // 0x0E and 0x0F and 0x19 lie outside the range; nothing after "q" is read.
            Assert.Equal(new byte[] { 0x03, 0xA1, 0xA0, 0xA1, 0x0A, 0x0B, 0xA0, 0xA1, 0xFF }, image);
            Assert.Equal(new uint[] { 0x10, 0x14, 0x15, 0x18 }, parsed);
        }

        [Fact]
        public void Crc16IsTheXModemCrc()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789\0\0");
            // 0x31C3 is the CRC of "123456789" under this CRC. Appending it high byte first must
            // give zero.
            Assert.Equal(0x31C3, CRC16.CRC16_ccitt(data, 0, 9));
            data[9] = 0x31;
            data[10] = 0xC3;
            Assert.Equal(0, CRC16.CRC16_ccitt(data, 0, 11));
            // An empty range returns the initial value 0.
            Assert.Equal(0, CRC16.CRC16_ccitt(data, 9, 0));
        }
    }
}
