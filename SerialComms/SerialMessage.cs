/*
 * Base for every message. Decode keeps the received frame and reads its type and payload length,
 * then subclass overrides pull their fields through the read helpers. Encode resets a scratch
 * buffer, which subclass overrides fill with the write helpers and copy out up to index. Every
 * read and write advances the shared index cursor, so fields must be handled in wire order.
 */
using System;
using Utilities;

namespace SerialComms
{
    public class SerialMessage
    {
        public SerialEncDec.TEcuMessageType MsgType;

        protected byte[] buffer;
        /// <summary>
        /// Cursor into buffer; each read or write moves it forward by the size of the field.
        /// </summary>
        protected int index;
        /// <summary>
        /// Payload length taken from the frame's second byte, not counting the type and length
        /// bytes themselves.
        /// </summary>
        protected int length;
        protected SerialMessage() { }

        public SerialMessage(SerialEncDec.TEcuMessageType t)
        {
            MsgType = t;
        }

        public virtual void Decode(byte[] buff)
        {
            this.buffer = buff;
            this.index = 0;
            // The high bit of the received type byte is dropped, so 0x82 becomes Reset (2).
            this.MsgType = (SerialEncDec.TEcuMessageType) (readByte() & 0x7f);
            this.length = readByte();
        }
        public virtual byte[] Encode()
        {
            // Overrides must call this first to get a fresh buffer with index 0; returning null
            // here means no payload.
            this.buffer = new byte[1000];
            this.index = 0;
            return null;
        }

        protected UInt16 readWord()
        {
            // Little-endian, so bytes 0x34 then 0x12 give 0x1234.
            ushort ret = (ushort)((buffer[index+1] << 8) | buffer[index]);
            index += 2;
            return ret;
        }
        protected void writeWord(UInt16 w)
        {
            buffer[index++] = (byte)(w);
            buffer[index++] = (byte)(w >> 8);
        }
        protected void readWordArray(UInt16 [] dest, int count)
        {
            for (int i = 0; i < count; i++)
                dest[i] = readWord();
        }
        protected void readFloatArray(float[] dest, int count)
        {
            for (int i = 0; i < count; i++)
                dest[i] = readFloat();
        }
        protected void readByteArray(byte [] dest, int count)
        {
            for (int i = 0; i < count; i++)
                dest[i] = readByte();
        }
        protected void readIntArray(UInt32[] dest, int count)
        {
            for (int i = 0; i < count; i++)
                dest[i] = readInt();
        }
        protected Byte readByte()
        {
            return buffer[index++];
        }
        protected void writeByte(Byte b)
        {
            buffer[index++] = b;
        }
        protected float readFloat()
        {
            // BitConverter follows the host's byte order, as does readInt.
            float ret = BitConverter.ToSingle(buffer, index);
            index += 4;
            return ret;
        }
        protected void writeByteArray(byte[] b)
        {
            for (int i = 0; i < b.Length; i++)
                buffer[index++] = b[i];
        }
        protected UInt32 readInt()
        {
            UInt32 ret = BitConverter.ToUInt32(buffer, index);
            index += 4;
            return ret;
        }
    }
}
