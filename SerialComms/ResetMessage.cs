/*
 * Sends a reset command. Encode returns an empty array rather than null, and SerialEncDec.Encode
 * frames both as a zero-length payload.
 */
using System;

namespace SerialComms
{
    public class ResetMessage : SerialMessage
    {

        public ResetMessage() : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.Reset;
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
