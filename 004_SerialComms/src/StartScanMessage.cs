namespace SerialComms
{
    /// <summary>
    /// The start request has no payload; the reply is only signalled.
    /// </summary>
    public class OBD2StartScanMessage : SerialMessage
    {
        public OBD2StartScanMessage() : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.OBD2StartScan;
        }
    }
    public class OBD2GetScanMessage : SerialMessage
    {
        public uint[] Available = new uint[4];
        public OBD2GetScanMessage() : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.OBD2GetScan;
        }
        public override void Decode(byte[] buff)
        {
            base.Decode(buff);
            readIntArray(Available, 4);
        }
        /// <summary>
        /// Bit for item c counts from the top of word c / 32. c = 1 tests bit 31. c a multiple of
        /// 32 shifts by 32, and C# masks uint shifts to 5 bits, so this tests bit 0.
        /// </summary>
        public bool IsAvailable(int c)
        {
            int n = c / 32;
            int ofs = c % 32;
            ofs = 32 - ofs;

            return (Available[n] & (((uint)1) << ofs)) != 0;
        }
    }
}
