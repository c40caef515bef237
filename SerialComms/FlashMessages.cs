/*
 * Outgoing flash commands. FlashConfig sends a 4-byte payload of CRC then length, while
 * BootloaderMessage keeps the base Encode and so goes out with no payload.
 */
namespace SerialComms
{
    public class FlashConfig : SerialMessage
    {
        public ushort CRC;
        public int Length;

        public FlashConfig()
            : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.FlashConfig;
        }

        public override byte[] Encode()
        {
            base.Encode();
            writeWord(CRC);
            // Length is cut to 16 bits, so 70000 goes out as 4464.
            writeWord((ushort)Length);

            byte[] ret = new byte[index];
            System.Array.Copy(buffer, ret, index);
            return ret;
        }
    }
    public class BootloaderMessage : SerialMessage
    {
        public BootloaderMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.Bootloader;
        }
    }
}
