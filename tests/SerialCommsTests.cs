/*
 * Checks the serial framing codec by encoding ReadConfig-style replies and feeding them byte by
 * byte to a decoder, collecting the messages it raises. The cases cover a round trip, escaped 0x10
 * bytes in the data and CRC, a corrupted frame and the CRC value. One test sets CommsManager's
 * private static state by reflection, checks that a reply in byte mode opens the link without
 * starting its timers, and then restores that state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SerialComms;
using Xunit;

namespace Tests
{
    [Collection("Serial")]
    public class SerialEncDecTests
    {
        static List<SerialMessage> Feed(SerialEncDec decoder, byte[] frame)
        {
            List<SerialMessage> got = new List<SerialMessage>();
            // Message is a static event shared by every decoder, so only messages sent by this
            // decoder are kept. The handler is removed in finally so later feeds do not add to
            // this list.
            System.EventHandler<SerialMessageEventArgs> handler = (s, e) => { if (s == decoder) got.Add(e.Message); };
            SerialEncDec.Message += handler;
            try
            {
                foreach (byte b in frame)
                    decoder.AddChar(b);
            }
            finally
            {
                SerialEncDec.Message -= handler;
            }
            return got;
        }

        static byte[] Reply(int start, byte[] data)
        {
            // A ReadConfig reply carries start and length words then the data, as the request's
            // layout does; the reply type has 0x80 set.
            WriteConfigMessage msg = new WriteConfigMessage { StartLocation = start, Length = data.Length, Data = data };
            // Setting 0x80 on the ReadConfig type makes the encoded frame decode as a
            // ReadConfigMessage reply.
            msg.MsgType = (SerialEncDec.TEcuMessageType)(0x80 | (int)SerialEncDec.TEcuMessageType.ReadConfig);
            return new SerialEncDec().Encode(msg);
        }

        [Theory]
        [InlineData(0x0102, new byte[] { 1, 2, 3, 4 })]
        [InlineData(0x1010, new byte[] { 0x10, 0x10, 0x02, 0x03, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10, 0x10 })]
        public void EncodedReplyDecodesToSamePayload(int start, byte[] data)
        {
            List<SerialMessage> got = Feed(new SerialEncDec(), Reply(start, data));

            ReadConfigMessage msg = Assert.IsType<ReadConfigMessage>(Assert.Single(got));
            Assert.Equal(start, msg.StartLocation);
            Assert.Equal(data, msg.Data);
        }

        [Fact]
        public void CrcBytesOfDleAreEscaped()
        {
            // Search for a payload whose CRC holds a DLE byte, so the CRC itself is doubled.
            for (int i = 0; i < 65536; i++)
            {
                byte[] data = { (byte)i, (byte)(i >> 8) };
                byte[] frame = Reply(0, data);
                byte[] raw = new byte[] { 0x85, 6, 0, 0, 2, 0, data[0], data[1] };
                ushort crc = Utilities.CRCChecker.GetCRC(raw, raw.Length);
                // Only a payload whose CRC over raw has 0x10 in its low or high byte is decoded.
                // The first one found ends the test, and running out of payloads fails it.
                if ((crc & 0xFF) != 0x10 && (crc >> 8) != 0x10)
                    continue;
                Assert.Equal(data, Assert.IsType<ReadConfigMessage>(Assert.Single(Feed(new SerialEncDec(), frame))).Data);
                return;
            }
            Assert.Fail("no payload with a DLE in its CRC");
        }

        [Fact]
        public void WrongCrcRaisesNothing()
        {
            byte[] frame = Reply(1, new byte[] { 5, 6, 7 });
            // Flipping the low bit of the second-to-last byte breaks the CRC check, so no message
            // may be raised.
            frame[frame.Length - 2] ^= 0x01;
            Assert.Empty(Feed(new SerialEncDec(), frame));
        }

        /// <summary>
        /// As in the bootloader's transfer: byte mode is on and echoed bytes happen to form a reply.
        /// </summary>
        [Fact]
        public void ReplyInByteModeLeavesPollAndLinkTimersStopped()
        {
            const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Static;
            Func<string, System.Timers.Timer> timer = name => (System.Timers.Timer)typeof(CommsManager).GetField(name, Any).GetValue(null);
            // Wiring CommsManager's private handler to the static event lets replies reach it as
            // from a port. Clearing isOpen first makes the first reply the one that opens the
            // link.
            EventHandler<SerialMessageEventArgs> handler = (EventHandler<SerialMessageEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<SerialMessageEventArgs>), typeof(CommsManager).GetMethod("encDec_Message", Any));
            EventHandler<EventArgs> link = (s, e) => { };
            typeof(CommsManager).GetField("isOpen", Any).SetValue(null, false);
            CommsManager.LinkState += link;
            CommsManager.SetByteMode(true);
            SerialEncDec.Message += handler;
            try
            {
                // The first reply brings the link up, the second comes while it is up.
                for (int i = 0; i < 2; i++)
                {
                    // Feeding CommsManager's own decoder makes it the sender that Feed's filter
                    // accepts.
                    Assert.Single(Feed((SerialEncDec)typeof(CommsManager).GetField("encDec", Any).GetValue(null), Reply(0, new byte[] { 1, 2 })));
                    Assert.True(CommsManager.IsOpen);
                    Assert.False(timer("timSend").Enabled);
                    Assert.False(timer("timLink").Enabled);
                }
            }
            finally
            {
                SerialEncDec.Message -= handler;
                CommsManager.LinkState -= link;
                // These static fields outlive the test, so they are reset to a closed link outside
                // byte mode.
                typeof(CommsManager).GetField("InByteMode", Any).SetValue(null, false);
                typeof(CommsManager).GetField("isOpen", Any).SetValue(null, false);
                timer("timLink").Stop();
            }
        }

        [Fact]
        public void CrcIsCcitt()
        {
            // 0x29B1 is the standard CRC-16/CCITT-FALSE check value for the ASCII string
            // "123456789".
            Assert.Equal(0x29B1, Utilities.CRCChecker.GetCRC(System.Text.Encoding.ASCII.GetBytes("123456789"), 9));
        }
    }
}
