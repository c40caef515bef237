/*
 * The firmware version is requested with an empty payload and decoded from three single bytes:
 * major, minor and release.
 */
using System;

namespace SerialComms
{
    public class VersionMessage : SerialMessage
    {
        public int Major;
        public int Minor;
        public int Release;

        public VersionMessage() : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.Version;
        }
        public override void Decode(Byte[] buff)
        {
            base.Decode(buff);
            // Each part is one byte, so every value falls in 0–255.
            Major = readByte();
            Minor = readByte();
            Release = readByte();
        }

        public override byte[] Encode()
        {
            base.Encode();

            byte[] ret = new byte[index];

            Array.Copy(buffer, ret, index);
            return ret;
        }
    }
}
