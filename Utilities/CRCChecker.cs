namespace Utilities
{
    /// <summary>
    /// CRC-16/CCITT (polynomial 0x1021, initial value 0xFFFF) of the serial frames and the
    /// configuration image.
    /// </summary>
    public static class CRCChecker
    {
        public static ushort GetCRC(byte[] buffer, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= (ushort)(buffer[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
