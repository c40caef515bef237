using System;
using System.Linq;
using System.IO;

namespace Zenretia.Dashboarder
{
    /// <summary>
    /// Sequential little-endian reader and writer over a fixed byte array. Reads and writes share
    /// one position, which starts at 0 and is never reset, so mixing them moves the same cursor.
    /// </summary>
    public class DataChunk
    {
        public byte[] Buffer;       // Data buffer
        protected int index;        // Current index for reading/writing from buffer
        protected int len;          // Number of bytes successfully read

        public int Length
        {
            get
            {
                return len;
            }
        }

        public DataChunk(MemoryStream ms, int length)
        {
            // Read (at most) length bytes from stream & store actual length read
            Buffer = new byte[length];
            // Buffer always has the requested size, but Length can be smaller (0 at end of
            // stream). Bytes past Length stay zero, so reading there returns zeros rather than
            // failing.
            len = ms.Read(Buffer, 0, length);

            return;
        }

        /// <summary>
        /// The low byte comes first: bytes 0x34, 0x12 give 0x1234. At least two bytes must remain
        /// in Buffer, or this throws.
        /// </summary>
        public UInt16 readWord()
        {
            // Read UInt16 from buffer & advance pointer
            UInt16 w = (UInt16)((Buffer[index + 1] << 8) | Buffer[index]);
            index += 2;

            // Return UInt16 read
            return w;
        }

        /// <summary>
        /// Stores the low byte first, matching readWord.
        /// </summary>
        public void writeWord(UInt16 w)
        {
            // Write UInt16 into buffer & step pointer
            Buffer[index++] = (Byte)(w & 0xFF);
            Buffer[index++] = (Byte)((w >> 8) & 0xFF);

            return;
        }

        public void readWordArray(UInt16[] dest, int count)
        {
            // Copy requested number of values from buffer to the dest array
            for (int i = 0; i < count; i++)
            {
                dest[i] = readWord();
            }
            return;
        }

        public void readFloatArray(float[] dest, int count)
        {
            // Copy requested number of values from buffer to the dest array
            for (int i = 0; i < count; i++)
            {
                dest[i] = readFloat();
            }
            return;
        }

        public void readByteArray(Byte[] dest, int count)
        {
            for (int i = 0; i < count; i++)
            {
                dest[i] = readByte();
            }
            return;
        }
        public void readIntArray(UInt32[] dest, int count)
        {
            // Copy requested number of values from buffer to the dest array
            for (int i = 0; i < count; i++)
            {
                dest[i] = readInt();
            }
            return;
        }
        
        public Byte readByte()
        {
            // Read Byte from buffer & advance pointer
            return Buffer[index++];
        }

        public void writeByte(Byte b)
        {
            // Write Byte into buffer & step pointer
            Buffer[index++] = b;

            return;
        }

        /// <summary>
        /// BitConverter uses the machine's byte order, whereas readWord fixes the low byte first.
        /// </summary>
        public float readFloat()
        {
            // Read float from buffer & advance pointer
            float f = BitConverter.ToSingle(Buffer, index);
            index += 4;

            // Return float read
            return f;
        }

        public void writeByteArray(Byte[] b)
        {
            // Write Byte into buffer & step pointer
            for (int i = 0; i < b.Length; i++)
            {
                Buffer[index++] = b[i];
            }
            return;
        }

        public UInt32 readInt()
        {
            // Read UInt32 from buffer & advance pointer
            UInt32 i = BitConverter.ToUInt32(Buffer, index);
            index += 4;
            // Return UInt32 read
            return i;
        }
    }
}
