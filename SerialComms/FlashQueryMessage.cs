/*
 * Decodes the reply to a flash query into the stored configuration length and CRC plus the EEPROM
 * CRC, read as little-endian words from an 8-byte payload.
 */
namespace SerialComms
{
    public class FlashQueryMessage : SerialMessage
    {
        public ushort EepromCRC;
        public ushort ConfigCRC;
        public ushort ConfigLength;

        public FlashQueryMessage() : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.FlashQuery;
        }
        public override void Decode(byte[] buff)
        {
            base.Decode(buff);
            // The first word is read only to move the cursor past it.
            readWord();
            ConfigLength = readWord();
            ConfigCRC = readWord();
            EepromCRC = readWord();
        }
    }
}
