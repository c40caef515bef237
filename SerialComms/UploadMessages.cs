/*
 * Outgoing commands. WriteConfigMessage sends start location, length and the data bytes, and
 * UnpauseMessage carries no payload.
 */
namespace SerialComms
{
    public class WriteConfigMessage : SerialMessage
    {
        public int StartLocation, Length;
        public byte[] Data;

        public WriteConfigMessage()
            : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.WriteConfig;
        }

        public override byte[] Encode()
        {
            base.Encode();

            writeWord((ushort)StartLocation);
            // Length is written as given, independent of Data.Length. Data must not be null,
            // because writeByteArray reads its Length.
            writeWord((ushort)Length);
            writeByteArray(Data);
            byte[] ret = new byte[index];

            System.Array.Copy(buffer, ret, index);
            return ret;
        }
    }
    public class UnpauseMessage : SerialMessage
    {
        public UnpauseMessage() : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.Unpause;
        }
    }
}
