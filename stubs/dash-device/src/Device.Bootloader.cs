// Stand-in for the dashboard (device side of the serial link): the bootloader.
using System;
using System.IO;
using SerialComms;

namespace DashDevice
{
    /// <summary>
    /// The byte exchange defined at the top of Zenretia.Dashboarder/Bootloader.cs: on
    /// Bootloader the device takes single bytes (Program hands them to ByteMode), a 4-byte length,
    /// least significant first, then that many bytes, echoing each one. A length over FlashSize
    /// is not acknowledged: the bootloader gives up and framed messages work again. Once all bytes
    /// are in, the firmware is kept in the state file "firmware" and the device starts again.
    /// </summary>
    public partial class Device
    {
        public const int FlashSize = 128 * 1024;

        /// <summary>
        /// Set while the bootloader runs: takes each received byte instead of the framing and
        /// returns the bytes to send back.
        /// </summary>
        public Func<byte, byte[]> ByteMode;

        /// <summary>
        /// The last firmware received in full.
        /// </summary>
        public byte[] Firmware;

        int bootReceived;
        uint bootLength;
        MemoryStream bootFirmware;

        [Handles(SerialEncDec.TEcuMessageType.Bootloader)]
        byte[] StartBootloader(Request request)
        {
            Say("Bootloader: started");
            bootReceived = 0;
            bootLength = 0;
            bootFirmware = new MemoryStream();
            ByteMode = BootloaderByte;
            return null;
        }

        byte[] BootloaderByte(byte b)
        {
            lock (this)
            {
                if (bootReceived < 4)
                {
                    bootLength |= (uint)b << (8 * bootReceived);
                    bootReceived++;
                    if (bootReceived == 4 && bootLength > FlashSize)
                    {
                        Say("Bootloader: {0} bytes do not fit in {1}; not acknowledged, bootloader left", bootLength, FlashSize);
                        ByteMode = null;
                        return null;
                    }
                }
                else
                {
                    bootFirmware.WriteByte(b);
                    bootReceived++;
                }
                if (bootReceived >= 4 && bootFirmware.Length == bootLength)
                {
                    Firmware = bootFirmware.ToArray();
                    SaveState("firmware", Firmware);
                    Say("Bootloader: {0} bytes of firmware written; starting again", Firmware.Length);
                    ByteMode = null;
                    Restart();
                }
                return new byte[] { b };
            }
        }
    }
}
