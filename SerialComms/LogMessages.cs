/*
 * Log access messages. GetLogInfoMessage decodes five little-endian words: sector, address and
 * three version parts. GetLogMessage sends a sector and address and decodes a fixed-size chunk
 * back. ResetLogMessage carries no payload.
 */
using System;

namespace SerialComms
{
    public class GetLogInfoMessage : SerialMessage
    {
        public ushort Sector;
        public ushort Address;
        public int MajorVersion;
        public int MinorVersion;
        public int ReleaseVersion;

        public GetLogInfoMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.GetLogInfo;
        }

        public override void Decode(byte[] buff)
        {
            base.Decode(buff);
            Sector = readWord();
            Address = readWord();
            // Each version part arrives as a full word and is widened to int.
            MajorVersion = readWord();
            MinorVersion = readWord();
            ReleaseVersion = readWord();
        }
    }
    public class GetLogMessage : SerialMessage
    {
        public ushort Sector, Address;
        public byte[] Data;

        public GetLogMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.GetLog;
        }

        public override void Decode(byte[] buff)
        {
            base.Decode(buff);
            Sector = readWord();
            Address = readWord();
            // The chunk is always CONFIG_XFER_SIZE (64) bytes and the frame's own length field is
            // not consulted, so a reply is expected to carry 4 + 64 = 68 payload bytes.
            Data = new byte[SerialEncDec.CONFIG_XFER_SIZE];
            readByteArray(Data, SerialEncDec.CONFIG_XFER_SIZE);
        }

        public override byte[] Encode()
        {
            // The request payload is just the 4 bytes of sector and address.
            base.Encode();
            writeWord(Sector);
            writeWord(Address);
            byte[] ret = new byte[index];
            Array.Copy(buffer, ret, index);
            return ret;
        }
    }
    public class ResetLogMessage : SerialMessage
    {
        public ResetLogMessage()
            : base()
        {
            MsgType = SerialEncDec.TEcuMessageType.ResetLog;
        }
    }
}
