/*
 * Execution statistics. GetStatsMessage requests a range by index and length and decodes the
 * reply's data, clamped to the bytes actually present. ResetStatsMessage inherits that same encode
 * and decode layout under its own type.
 */
using System;

namespace SerialComms
{
    public class GetStatsMessage : SerialMessage
    {
        public ushort Index, Length;
        public byte[] Data;

        public GetStatsMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.GetStats;
        }

        public override void Decode(byte[] buff)
        {
            base.Decode(buff);
            this.Index = readWord();
            this.Length = readWord();
            // Limits Length to the payload left: header 2 plus payload length, minus bytes already
            // read. For example, a 10-byte payload leaves 6 after the two words.
            this.Length = (ushort)Math.Max(0, Math.Min(this.Length, length + 2 - index));
            this.Data = new byte[Length];
            readByteArray(Data, Length);
        }

        public override byte[] Encode()
        {
            base.Encode();
            writeWord(Index);
            writeWord(Length);
            byte[] ret = new byte[index];
            Array.Copy(buffer, ret, index);
            return ret;
        }
    }
    public class ResetStatsMessage : GetStatsMessage
    {
        public ResetStatsMessage()
            : base()
        {
            this.MsgType = SerialEncDec.TEcuMessageType.ResetStats;
        }
    }
}
