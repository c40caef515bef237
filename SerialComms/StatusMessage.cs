/*
 * Status is requested with an empty payload. The reply decodes from a fixed 76-byte layout: status
 * word, valid and alarm bytes, eight ids, then eight raw and eight cooked floats.
 */
using System;

namespace SerialComms
{
    public class StatusMessage : SerialMessage
    {
        public ushort status;
        public byte alarms, valid;
        public byte[] ids;
        public float[] raw, cooked;

        public StatusMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.Status;

            // These arrays are allocated once and refilled in place by each Decode, so earlier
            // readers see the new values.
            ids = new byte[8];
            raw = new float[8];
            cooked = new float[8];
        }

        public override void Decode(Byte[] buff)
        {
            base.Decode(buff);

            status = readWord();
            valid = readByte();
            alarms = readByte();
            readByteArray(ids, 8);
            readFloatArray(raw, 8);
            readFloatArray(cooked, 8);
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
