// Stand-in for the dashboard (device side of the serial link): framing of requests and replies.
using System;
using System.Collections.Generic;
using Utilities;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// One request as the PC sent it: type without the reply bit, and its payload.
    /// </summary>
    public class Request
    {
        public SerialEncDec.TEcuMessageType Type;
        public byte[] Payload;
        int index;

        public Request(SerialEncDec.TEcuMessageType type, byte[] payload)
        {
            Type = type;
            Payload = payload;
        }

        /// <summary>
        /// Little-endian, as the PC writes its words; reading past the payload gives 0.
        /// </summary>
        public ushort ReadWord()
        {
            int lo = ReadByte();
            int hi = ReadByte();
            return (ushort)(lo | (hi << 8));
        }

        public byte ReadByte()
        {
            return index < Payload.Length ? Payload[index++] : (byte)0;
        }

        public byte[] ReadRest()
        {
            byte[] rest = new byte[Payload.Length - Math.Min(index, Payload.Length)];
            Array.Copy(Payload, Payload.Length - rest.Length, rest, 0, rest.Length);
            index = Payload.Length;
            return rest;
        }
    }

    /// <summary>
    /// The device's end of the framing in SerialEncDec: DLE STX, type, length, payload, CRC low
    /// byte first, ETX, with every DLE between STX and ETX doubled. Requests carry the plain type,
    /// replies the type with 0x80 set.
    /// </summary>
    public class Framing
    {
        const byte STX = 2;
        const byte ETX = 3;
        const byte DLE = 16;

        enum State { Dle, Stx, Type, Length, Data, Crc1, Crc2, Etx }

        State state = State.Dle;
        bool escaping;
        byte[] packet = new byte[2 + 255];
        int dataLen;
        ushort crc;

        /// <summary>
        /// Feeds one received byte; returns the request it completes, or null. A bad CRC or a
        /// missing ETX drops the frame, as the PC does.
        /// </summary>
        public Request Add(byte ch)
        {
            if (ch == DLE && state != State.Dle && !escaping)
            {
                escaping = true;
                return null;
            }
            escaping = false;

            switch (state)
            {
                case State.Dle:
                    if (ch == DLE)
                        state = State.Stx;
                    break;
                case State.Stx:
                    state = (ch == STX) ? State.Type : State.Dle;
                    break;
                case State.Type:
                    if (ch > (byte)SerialEncDec.TEcuMessageType.First && ch < (byte)SerialEncDec.TEcuMessageType.Last)
                    {
                        packet[0] = ch;
                        state = State.Length;
                    }
                    else
                        state = State.Dle;
                    break;
                case State.Length:
                    packet[1] = ch;
                    dataLen = 0;
                    state = (ch == 0) ? State.Crc1 : State.Data;
                    break;
                case State.Data:
                    packet[2 + dataLen++] = ch;
                    if (dataLen == packet[1])
                        state = State.Crc1;
                    break;
                case State.Crc1:
                    crc = ch;
                    state = State.Crc2;
                    break;
                case State.Crc2:
                    crc |= (ushort)(ch << 8);
                    state = State.Etx;
                    break;
                case State.Etx:
                    state = State.Dle;
                    if (ch == ETX && crc == CRCChecker.GetCRC(packet, dataLen + 2))
                    {
                        byte[] payload = new byte[dataLen];
                        Array.Copy(packet, 2, payload, 0, dataLen);
                        return new Request((SerialEncDec.TEcuMessageType)packet[0], payload);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// A complete reply frame for the given type and payload (at most 150 bytes, the PC's
        /// limit).
        /// </summary>
        public static byte[] Encode(SerialEncDec.TEcuMessageType type, byte[] payload)
        {
            byte[] body = new byte[payload.Length + 4];
            body[0] = (byte)(0x80 | (int)type);
            body[1] = (byte)payload.Length;
            payload.CopyTo(body, 2);
            ushort c = CRCChecker.GetCRC(body, payload.Length + 2);
            body[payload.Length + 2] = (byte)(c & 0xFF);
            body[payload.Length + 3] = (byte)(c >> 8);

            List<byte> frame = new List<byte>(body.Length * 2 + 3);
            frame.Add(DLE);
            frame.Add(STX);
            foreach (byte b in body)
            {
                if (b == DLE)
                    frame.Add(DLE);
                frame.Add(b);
            }
            frame.Add(ETX);
            return frame.ToArray();
        }
    }
}
