// Stand-in for the dashboard (device side of the serial link): the configuration image.
using System;
using Utilities;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// The configuration image is a length word followed by that many bytes. WriteConfig writes
    /// chunks into the EEPROM; FlashConfig checks the EEPROM against the CRC and length it is
    /// given and, when they agree, makes that image the flashed configuration, kept in the state
    /// file "config" across restarts. ReadConfig reads the EEPROM, FlashQuery reports the flashed
    /// configuration's length and CRC (CRCChecker over the length word and the bytes).
    /// </summary>
    public partial class Device
    {
        /// <summary>
        /// Addressed by a 16-bit location; erased bytes read 0xFF.
        /// </summary>
        public byte[] Eeprom = new byte[0x10000];

        /// <summary>
        /// The flashed image, length word included; empty until something was flashed.
        /// </summary>
        public byte[] Config = new byte[0];

        [OnStart]
        void LoadConfig()
        {
            Config = LoadState("config") ?? new byte[0];
            for (int i = 0; i < Eeprom.Length; i++)
                Eeprom[i] = i < Config.Length ? Config[i] : (byte)0xFF;
        }

        [Handles(SerialEncDec.TEcuMessageType.FlashQuery)]
        byte[] FlashQuery(Request request)
        {
            int length = Config.Length >= 2 ? Config.Length - 2 : 0;
            ushort crc = CRCChecker.GetCRC(Config, Config.Length);
            ushort eepromCrc = CRCChecker.GetCRC(Eeprom, length + 2);
            Say("FlashQuery: config length {0} CRC {1:X4}", length, crc);
            return new Reply().Word(0).Word(length).Word(crc).Word(eepromCrc).ToArray();
        }

        [Handles(SerialEncDec.TEcuMessageType.WriteConfig)]
        byte[] WriteConfig(Request request)
        {
            int start = request.ReadWord();
            int length = request.ReadWord();
            byte[] data = request.ReadRest();
            int n = Math.Min(Math.Min(length, data.Length), Eeprom.Length - start);
            Array.Copy(data, 0, Eeprom, start, n);
            Say("WriteConfig {0} bytes at {1}", n, start);
            return new Reply().Word(start).Word(n).ToArray();
        }

        [Handles(SerialEncDec.TEcuMessageType.FlashConfig)]
        byte[] FlashConfig(Request request)
        {
            ushort crc = request.ReadWord();
            int length = request.ReadWord();
            int eepromLength = Eeprom[0] | (Eeprom[1] << 8);
            ushort eepromCrc = CRCChecker.GetCRC(Eeprom, length + 2);
            if (eepromLength == length && eepromCrc == crc)
            {
                Config = new byte[length + 2];
                Array.Copy(Eeprom, Config, Config.Length);
                SaveState("config", Config);
                Say("FlashConfig: flashed {0} bytes, CRC {1:X4}", length, crc);
            }
            else
            {
                Say("FlashConfig: refused, EEPROM holds length {0} CRC {1:X4}, asked for length {2} CRC {3:X4}", eepromLength, eepromCrc, length, crc);
            }
            return new byte[0];
        }

        [Handles(SerialEncDec.TEcuMessageType.ReadConfig)]
        byte[] ReadConfig(Request request)
        {
            int start = request.ReadWord();
            int length = request.ReadWord();
            // The reply must fit the PC's 150-byte limit with its two words.
            length = Math.Max(0, Math.Min(Math.Min(length, 146), Eeprom.Length - start));
            byte[] data = new byte[length];
            Array.Copy(Eeprom, start, data, 0, length);
            Say("ReadConfig {0} bytes at {1}", length, start);
            return new Reply().Word(start).Word(length).Bytes(data).ToArray();
        }
    }
}
