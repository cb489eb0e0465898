namespace GalteRex
{
    /// <summary>
    /// The XModem CRC-16 that the reader checks: polynomial 0x1021, initial value 0, no reflection
    /// and no final XOR. Data followed by its CRC, big-endian, gives 0.
    /// </summary>
    public static class CRC16
    {
        public static ushort CRC16_ccitt(byte[] buf, int offset, int len)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + len; i++)
            {
                crc ^= (ushort)(buf[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = (ushort)((crc << 1) ^ 0x1021);
                    else
                        crc = (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }
}
