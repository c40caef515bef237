/*
 * Models captured CAN traffic. CanSpyMessage unpacks a batch of up to eight frames, each into a
 * CanSpyPacket. CanSpyMessageClear carries only the header, since its inherited Encode yields no
 * payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SerialComms
{
    public class CanSpyPacket
    {
        public uint Id;
        public int Bus;
        public byte[] Data;
    }
    public class CanSpyMessageClear : SerialMessage
    {
        public CanSpyMessageClear()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.CanSpyClear;
        }
    }
    public class CanSpyMessage : SerialMessage
    {
        public List<CanSpyPacket> Packets;
        public CanSpyMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.CanSpy;
            Packets = new List<CanSpyPacket>();
        }

        public override void Decode(Byte[] buff)
        {
            base.Decode(buff);
            int count = readWord();
            // The count is capped at eight frames, so at most 2 + 8 × 14 = 114 payload bytes are
            // read.
            count = Math.Min(count, 8);
            for(int i = 0; i < count; i++)
            {
                CanSpyPacket p = new CanSpyPacket();
                p.Bus = readByte();
                byte len = Math.Min(readByte(), (byte)8);
                p.Id = readInt();
                p.Data = new byte[len];
                readByteArray(p.Data, len);
                // Each frame sits in a fixed 14-byte slot: bus, length, 4-byte id and 8 data
                // bytes. Skipping 8 − len keeps the cursor on the next slot; for example, len 3
                // reads 3 bytes and skips 5.
                index += 8-len;
                Packets.Add(p);
            }
        }
    }
}
