using System;
using System.Linq;
using System.Collections.Generic;
using Utilities;

namespace SerialComms
{
    /// <summary>
    /// Frames messages as DLE STX, type, length, payload, 16-bit CRC low byte first, then ETX,
    /// doubling any DLE between STX and ETX. One instance holds the receive state of one stream, so
    /// each link needs its own decoder.
    /// </summary>
    public class SerialEncDec
    {
        // ECU to client messages
        public enum TEcuMessageType
        {
            /// <summary>
            /// Values are positional, so inserting a member renumbers every later type and breaks
            /// agreement with the ECU. Replies carry the type with bit 0x80 set.
            /// </summary>
            First = 0,
            Debug = First + 1, //< Debug message which can be prnted on the messaging system
            Reset = Debug + 1, //< Reset the EmSys
            Status = Reset + 1, //< Present status of the ECU
            Version = Status + 1, //< What version the firmware is
            ReadConfig = Version + 1, //< read the config from EEPROM
            WriteConfig = ReadConfig + 1, //< Erase & write config to EEPROM
            FlashConfig = WriteConfig + 1, //< Flash the config to internal memory
            FlashQuery = FlashConfig + 1, //< Query the FLASH and EEPROM
            Bootloader = FlashQuery + 1, //< Boot the bootloader
            WriteSplash = Bootloader + 1, //< Configure splash
            ClearSplash = WriteSplash + 1, //< Clear splash from beginning
            CanSpy = ClearSplash + 1, //< Send Spy Data
            CanSpyClear = CanSpy + 1, //< Clear Spy Data
            ResetOdometer = CanSpyClear + 1, //< Resets the odometer
            OBD2StartScan = ResetOdometer + 1, //< Starts an OBD2 scan on that ECU
            OBD2GetScan = OBD2StartScan + 1, //< Gets which OBD2 values are available
            GetStats = OBD2GetScan + 1, //< Gets execution statistics
            ResetStats = GetStats + 1, //< Clears execution statistics
            GetLogInfo = ResetStats + 1, //< Gets information on a logged section
            GetLog = GetLogInfo + 1, //< Gets a chunk of log
            ResetLog = GetLog + 1,       //< Clears ECU log
            Unpause = ResetLog + 1, // Unpause TQ
            /// <summary>
            /// Upper bound for the received type check, so new types must go before it.
            /// </summary>
            Last
        }

        #region Static Encode/Decode stuff
        // State machine for decoding messages
        const int DS_DLE = 1;
        const int DS_STX = DS_DLE + 1;
        const int DS_TYP = DS_STX + 1;
        const int DS_LEN = DS_TYP + 1;
        const int DS_DATA = DS_LEN + 1;
        const int DS_CRC1 = DS_DATA + 1;
        const int DS_CRC2 = DS_CRC1 + 1;
        const int DS_ETX = DS_CRC2 + 1;

        // STX/ETX/DLE bytes
        const int STX = 2;
        const int ETX = 3;
        const int DLE = 16;

        /// <summary>
        /// Largest payload accepted on receive; a larger length byte drops the frame.
        /// </summary>
        const int MAX_PACKET_LENGTH = 150;
        #endregion

        #region Structures
        /// <summary>
        /// Fixed payload size read by GetLogMessage after its sector and address words.
        /// </summary>
        public static int CONFIG_XFER_SIZE = 64;

        private struct TEcuMessageBody
        {
            public byte[] data; // payload data is stored here
        }

        private struct TEcuMessageRec
        {
            public byte msgType;
            public byte len; // in bytes (excludes type, len, crctest16 field)
            public TEcuMessageBody body;
            public ushort crc;
        }
        #endregion

        #region Events / properties
        /// <summary>
        /// Static, so every decoder instance raises through the same subscribers, and the sender
        /// argument tells them apart.
        /// </summary>
        public static event EventHandler<SerialMessageEventArgs> Message;
        #endregion

        //Encode Decode object
        private bool escapingDLE = false;

        private int dataLen = 0;

        private int decoderState = DS_DLE;

        /// <summary>
        /// Holds type at 0, length at 1 and payload from 2; 150 + 2 bytes fits with room to spare.
        /// </summary>
        private byte[] rxPacket = new byte[300];

        // Decode fields
        private ushort rxPacketCRC;
        private byte rxPacketMsgType; // Byte containing the message type

        public SerialEncDec()
        {
        }
        /// <summary>
        /// Reset decoder state machine
        /// </summary>
        public void Reset()
        {
            // Reset the state machine etc
            escapingDLE = false;
            decoderState = DS_DLE;
        }
        /// <summary>
        /// Add a character to the decoder interface
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public bool AddChar(Byte ch)
        {
            bool res = false;

            // Outside the idle state a DLE is held back and only the following byte is processed,
            // so DLE DLE yields one DLE. A DLE followed by STX mid-frame is therefore taken as
            // data, not as a restart.
            if (ch == DLE && decoderState != DS_DLE && !escapingDLE)
            {
                // We've had a DLE being sent, this could be a start of packet, or an escaping DLE.
                // "If you wish to send a DLE as a part of the data payload you must send it twice in a row (DLE DLE)."
                escapingDLE = true;
                return res;
            }
            else
                escapingDLE = false;

            switch (decoderState)
            {
                case DS_DLE:
                    if (ch == DLE)
                        decoderState = DS_STX;
                    break;
                case DS_STX:
                    if (ch == STX)
                        decoderState = DS_TYP;
                    else
                        decoderState = DS_DLE;
                    break;
                case DS_TYP:
                    // Accepts only reply types strictly between First and Last with 0x80 set, e.g.
                    // 0x84 for Version; anything else resyncs.
                    if (ch > (0x80 | (byte)TEcuMessageType.First) && ch < (0x80 | (byte)TEcuMessageType.Last))
                    {
                        decoderState = DS_LEN;
                        rxPacket[0] = ch;
                    }
                    else
                        decoderState = DS_DLE;
                    break;
                case DS_LEN:
                    // Cleared here so the CRC range below is correct for zero-length frames too.
                    dataLen = 0;
                    if (ch == 0)
                    {
                        rxPacket[1] = ch;
                        decoderState = DS_CRC1; // jump to CRC processing
                    }
                    else if (ch <= MAX_PACKET_LENGTH)
                    {
                        decoderState = DS_DATA;
                        rxPacket[1] = ch;
                    }
                    else
                        decoderState = DS_DLE;
                    break;
                case DS_DATA:
                    // Guard keeps writes inside rxPacket even if the length check were bypassed.
                    if (dataLen < MAX_PACKET_LENGTH)
                    {
                        rxPacket[dataLen + 2] = ch;
                        dataLen++;
                        if (dataLen == rxPacket[1])
                            decoderState = DS_CRC1;
                    }
                    else
                        decoderState = DS_DLE;

                    break;
                case DS_CRC1:
                    rxPacketCRC = ch;
                    decoderState = DS_CRC2;
                    break;
                case DS_CRC2:
                    rxPacketCRC |= (ushort) (ch << 8);
                    decoderState = DS_ETX;
                    break;
                case DS_ETX:
                    if (ch == ETX)
                    {
                        // The CRC covers type, length and payload: dataLen + 2 bytes from
                        // rxPacket[0].
                        ushort crc = CRCChecker.GetCRC(rxPacket, dataLen + 2);
                        // The element rxPacketCRC is the CRC that was received from the serial stream


                        if (rxPacketCRC == crc)
                        {
                            // Good CRC
                            rxPacketMsgType = (byte) (rxPacket[0] & 0x7f);
                            decode();
                        }
                    }
                    // Every frame, good, bad CRC or missing ETX, returns to hunting for DLE. Bad
                    // frames are dropped silently.
                    decoderState = DS_DLE;
                    break;

            }

            return res;
        }
        private void decode()
        {
            // Request-only types such as FlashConfig or Unpause get no case and raise no event.
            TEcuMessageType msgType = (TEcuMessageType) (rxPacketMsgType & 0x7f);

            SerialMessage rec = null;

            switch (msgType) {
                case TEcuMessageType.Version:
                    rec = new VersionMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.Debug:
                    // Debug mode
                    rec = new DebugMessage();
                    rec.Decode(rxPacket);
                    break;

                case TEcuMessageType.WriteConfig:
                    rec = new WriteConfigMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.ReadConfig:
                    rec = new ReadConfigMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.WriteSplash:
                    rec = new WriteSplashMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.ClearSplash:
                    rec = new ClearSplashMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.CanSpy:
                    rec = new CanSpyMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.FlashQuery:
                    rec = new FlashQueryMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.OBD2StartScan:
                    rec = new OBD2StartScanMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.OBD2GetScan:
                    rec = new OBD2GetScanMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.GetStats:
                    rec = new GetStatsMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.ResetStats:
                    rec = new ResetStatsMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.Reset:
                case TEcuMessageType.ResetLog:
                    // These replies carry no payload, so only the type is kept and Decode is not
                    // called.
                    rec = new SerialMessage(msgType);
                    break;
                case TEcuMessageType.GetLogInfo:
                    rec = new GetLogInfoMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.GetLog:
                    rec = new GetLogMessage();
                    rec.Decode(rxPacket);
                    break;
                case TEcuMessageType.Status:
                    rec = new StatusMessage();
                    rec.Decode(rxPacket);
                    break;
            }


            // Handlers run on the thread calling AddChar.
            if (rec != null && Message != null)
            {
                Message(this, new SerialMessageEventArgs(rec));
            }
        }

        /// <summary>
        /// Builds a complete escaped frame ready to send. The type is sent without 0x80, and
        /// payloads over 255 bytes would wrap in the length byte.
        /// </summary>
        public byte [] Encode(SerialMessage msg)
        {
            byte[] payload = msg.Encode();

            int len = (payload == null)? 0 : payload.Length;

            // Now add length etc
            byte[] buffer = new byte[len + 4];
            buffer[0] = (byte)msg.MsgType;
            buffer[1] = (byte)len;
            if (payload != null)
                payload.CopyTo(buffer, 2);

            ushort crc = CRCChecker.GetCRC(buffer, len + 2);
            // The CRC is stored low byte first, matching how AddChar reassembles it.
            buffer[len + 3] = (byte)(crc >> 8);
            buffer[len + 2] = (byte)(crc & 0xFF);

            // Now actually do the encoding
            byte [] escaped = new byte [len * 2 + 10];
            int pos = 0;

            // Start packet
            escaped[pos++] = DLE;
            escaped[pos++] = STX;

            // Do the encoding, iterate through each byte
            // Ignore the start and end, we encode those now
            for (int i = 0; i < buffer.Length; i++)
            {
                if (buffer[i] == DLE)
                    escaped[pos++] = DLE;		// If the byte is DLE, then double it
                escaped[pos++] = buffer[i];
            }

            // End packet
            escaped[pos++] = ETX;

            byte[] frame = new byte[pos];
            // Now copy the data into a block of the correct length and send it back
            Array.Copy(escaped, frame, pos);
            return frame;
        }

    }
}
