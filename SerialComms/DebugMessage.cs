/*
 * Turns a received frame's payload into text. Once the header is read, every payload byte becomes
 * one char, so byte values map directly to U+0000–U+00FF.
 */
using System;
using System.Text;

namespace SerialComms
{
    public class DebugMessage : SerialMessage
    {
        public String debug;

        public DebugMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.Debug;
        }
        public override void Decode(byte[] buff)
        {
            base.Decode(buff);
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < length; i++)
                str.Append((char)readByte());
            debug = str.ToString();
        }
    }
}
