/*
 * Splash-screen commands. ClearSplashMessage sends an empty payload, and WriteSplashMessage sends
 * start location, length, then the data bytes.
 */
using System;

namespace SerialComms
{
    public class ClearSplashMessage : SerialMessage
    {
        public ClearSplashMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.ClearSplash;
        }
        public override byte[] Encode()
        {
            base.Encode();

            byte[] ret = new byte[index];

            Array.Copy(buffer, ret, index);
            return ret;
        }
    }
    public class WriteSplashMessage : SerialMessage
    {
        public int StartLocation, Length;
        public byte[] Data;

        public WriteSplashMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.WriteSplash;
        }

        public override byte[] Encode()
        {
            base.Encode();

            writeWord((ushort)StartLocation);
            // Length goes out as set and is not derived from Data. Data must be non-null, since
            // writeByteArray reads its Length, and the framing stores the 4 + Data.Length payload
            // size in one byte.
            writeWord((ushort)Length);
            writeByteArray(Data);

            byte[] ret = new byte[index];
            Array.Copy(buffer, ret, index);
            return ret;
        }
    }
}
