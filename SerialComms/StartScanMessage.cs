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
        /// Word n holds PIDs 32n+1 to 32n+32, the first from its top bit: c = 1 tests bit 31 of
        /// word 0, c = 32 bit 0 of word 0, c = 128 bit 0 of word 3.
        /// </summary>
        public bool IsAvailable(int c)
        {
            int n = (c - 1) / 32;
            int ofs = (c - 1) % 32;
            ofs = 31 - ofs;

            return (Available[n] & (((uint)1) << ofs)) != 0;
        }
    }
}
