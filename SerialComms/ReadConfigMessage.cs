/*
 * Reads a configuration range. Encode requests a start and length as 16-bit words, and Decode
 * takes the reply's echoed start and length and then copies that many of the following bytes.
 */
using System;

namespace SerialComms
{
    public class ReadConfigMessage : SerialMessage
    {
        public int StartLocation, Length;
        public byte[] Data;

        public ReadConfigMessage()
            : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.ReadConfig;
        }

        public override byte[] Encode()
        {
            base.Encode();

            this.writeWord((ushort)StartLocation);
            this.writeWord((ushort)Length);

            byte[] ret = new byte[index];

            Array.Copy(buffer, ret, index);
            return ret;
        }

        public override void Decode(byte[] buff)
        {
            base.Decode(buff);

            // data is location, length, then the length of data
            StartLocation = readWord();
            Length = readWord();
            // Clamps to the payload bytes left, length + 2 − index, because the 2 header bytes
            // count toward index. A 20-byte payload leaves 16, so a claimed 32 becomes 16; a
            // payload shorter than 4 gives 0.
            Length = Math.Max(0, Math.Min(Length, length + 2 - index));
            Data = new byte[Length];
            readByteArray(Data, Length);
        }
    }
}
