/*
 * Checks the configuration model: the fixed channels of a new project, round trips through the
 * saved file and through the binary image for the device, loading the config section of a larger
 * file, and the values CAN and ADC channels compute. NewProject gives each test a project with its
 * fixed channels, Image writes a project's device image with GetBinary, and ClosingDialogs closes
 * and counts the message boxes a call shows so that a failing load does not block the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenretia.Config;

namespace Tests
{
    [Collection("Config")]
    public class ConfigTests
    {
        static Project NewProject()
        {
            Project p = new Project();
            // CreateFixedChannels is what fills the new project: the first test finds 20 channels
            // after it.
            p.CreateFixedChannels();
            return p;
        }

        static byte[] Image(Project p)
        {
            MemoryStream ms = new MemoryStream();
            p.GetBinary(new BinaryWriter(ms));
            return ms.ToArray();
        }

        /// <summary>
        /// Runs code that may show message boxes, closing each one as it opens; returns how many
        /// opened.
        /// </summary>
        static int ClosingDialogs(Action run)
        {
            int shown = 0;
            // The timer ticks only while run pumps messages, as a modal message box does; each
            // tick closes every modal form then open and counts it.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                {
                    shown++;
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void NewProjectHasFixedChannelsAndTemplates()
        {
            Project p = NewProject();

            // Twelve consecutive CAN types from EngineSpeed, six ADC types from ADC1, plus
            // Odometer and Trip add up to the 20 channels checked below.
            Assert.Equal(Enumerable.Range((int)eChannelType.EngineSpeed, 12).Select(i => (eChannelType)i),
                p.Channels.OfType<CANDefinition>().Select(c => c.ChannelType).OrderBy(t => t));
            Assert.Equal(Enumerable.Range((int)eChannelType.ADC1, 6).Select(i => (eChannelType)i),
                p.Channels.OfType<ADCDefinition>().Select(c => c.ChannelType).OrderBy(t => t));
            Assert.Equal(new List<eChannelType> { eChannelType.Odometer, eChannelType.Trip }, p.Channels.OfType<OdometerDefinition>().Select(c => c.ChannelType));
            Assert.Equal(20, p.Channels.Count);
            Assert.Equal(10, p.TxTemplates.Count);
        }

        [Fact]
        public void SavedProjectLoadsTheSame()
        {
            Project p = NewProject();
            p.AddScreen(0, 3).Name = "Race";
            p.AssignChannel(p.Pages[0], 2, eChannelType.ADC3);
            p.GaugeLabelColor = new Utilities.MyColor(10, 20, 30);
            p.TyreCircumference = 1900;
            p.CANBus1Speed = eCanBusSpeed._250_kb;
            CANDefinition rpm = (CANDefinition)p.Channels[eChannelType.EngineSpeed];
            rpm.Label = "Revs";
            rpm.Size = CANDefinitionSize.Signed_Word;
            rpm.Conditions.Add(new ConditionalColourItem { Limit = 6000, Colour = new Utilities.MyColor(200, 0, 10) });
            p.Stats.RPMStatsThreshold = 3000;
            string path = Path.Combine(Path.GetTempPath(), "config-test-" + Guid.NewGuid() + ".zdc");
            try
            {
                // SaveToFile is private and is reached by reflection.
                typeof(Project).GetMethod("SaveToFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { path });
                Project loaded = Project.Load(path);

                Assert.Equal(path, loaded.PathName);
                // A project just loaded counts as saved.
                Assert.False(loaded.Dirty);
                // ToString gives the text the config file holds, as the section test below also
                // shows, so equal strings mean equal settings.
                Assert.Equal(p.ToString(), loaded.ToString());
                // A change after loading marks the project for saving again.
                loaded.Stats.RPMStatsThreshold = 4000;
                Assert.True(loaded.Dirty);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ChannelListWithOneChannelShowsThatChannel()
        {
            ChannelDefinitionCollection list = new ChannelDefinitionCollection { new CANDefinition { ChannelType = eChannelType.Lambda, Label = "AFR", Name = "Lambda" } };

            Assert.Equal("AFR Lambda", list.ToString());
        }

        [Theory]
        [InlineData("___DATE___:\n2026-12-13\n___CONFIG___:\n{0}\n___HEADER___:\na,b,c\n", true)]
        [InlineData("This is no project.\n", false)]
        public void LoadReadsOnlyTheConfigSection(string text, bool isProject)
        {
            Project p = NewProject();
            p.AddScreen(0, 1).Name = "Data";
            string path = Path.Combine(Path.GetTempPath(), "config-test-" + Guid.NewGuid() + ".gdv");
            // The project text goes into a ___CONFIG___ section, between a date section and a
            // header section that Load must skip.
            File.WriteAllText(path, string.Format(text, p.ToString()));
            try
            {
                Project loaded = null;
                int messages = ClosingDialogs(() => loaded = Project.Load(path));

                // A file without that section shows one message box and gives a null project; a
                // good one shows none.
                Assert.Equal(isProject ? 0 : 1, messages);
                Assert.Equal(isProject ? p.ToString() : null, loaded == null ? null : loaded.ToString());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DeviceImageReadsBackToTheSameImage()
        {
            Project p = NewProject();
            p.GaugeValueColor = new Utilities.MyColor(1, 128, 255);
            // Non-ASCII names check that text survives the image's encoding both ways.
            p.AddScreen(0, 5).Name = "Café";
            ChannelDefinition oil = p.Channels[eChannelType.EngineOilTemperature];
            oil.Label = "Öl °C";
            // A negative count of decimal places rounds to tens, as the CAN case turning 4667 into
            // 4670 shows.
            oil.DecimalPlaces = -1;
            oil.Conditions.Add(new ConditionalColourItem { Limit = 120 });
            ADCDefinition adc = (ADCDefinition)p.Channels[eChannelType.ADC2];
            // Twelve points are written but only the first ten come back, so the image holds at
            // most ten curve points.
            adc.Curve.Points = Enumerable.Range(0, 12).Select(i => new PointF(i * 90, i * 1.5f)).ToArray();
            p.AddGear(new GearTableItem { Glyph = GearNumber._2nd, Value = 400, Ratio = 1.5 });
            p.TxTemplates[0].Fields[0].Size = CANDefinitionSize.Word;

            byte[] image = Image(p);
            Project read = Project.FromBinary(new MemoryStream(image));

            // Writing the read project again must give the same bytes, which covers every field
            // the image holds, not only those asserted below.
            Assert.Equal(image, Image(read));
            Assert.Equal("Café", read.Pages[0].Name);
            Assert.Equal("Öl °C", read.Channels[eChannelType.EngineOilTemperature].Label);
            Assert.Equal(-1, read.Channels[eChannelType.EngineOilTemperature].DecimalPlaces);
            Assert.Equal(p.GaugeValueColor, read.GaugeValueColor);
            Assert.Equal(adc.Curve.Points.Take(10), ((ADCDefinition)read.Channels[eChannelType.ADC2]).Curve.Points);
        }

        [Theory]
        // Position 2, a big-endian word 0x1234 = 4660, divided by 10, less 40.
        [InlineData(CANDefinitionSize.Word, CANDefinitionEnd.Big, 0xFFFF, 2, new byte[] { 0, 0, 0x12, 0x34 }, 10f, -40f, 0, 426f)]
        // The same word little-endian.
        [InlineData(CANDefinitionSize.Word, CANDefinitionEnd.Little, 0xFFFF, 0, new byte[] { 0x34, 0x12 }, 10f, -40f, 0, 426f)]
        // 200 / 3 to one place.
        [InlineData(CANDefinitionSize.Byte, CANDefinitionEnd.Big, 0xFFFF, 0, new byte[] { 200 }, 3f, 0f, 1, 66.7f)]
        // 0x123B = 4667 to the nearest ten.
        [InlineData(CANDefinitionSize.Word, CANDefinitionEnd.Big, 0xFFFF, 0, new byte[] { 0x12, 0x3B }, 1f, 0f, -1, 4670f)]
        // The frame is too short for a word at position 1: the value is left alone.
        [InlineData(CANDefinitionSize.Word, CANDefinitionEnd.Big, 0xFFFF, 1, new byte[] { 0x12, 0x3B }, 1f, 0f, 0, 0f)]
        // Bits 4-7 of 0xA7 are 10.
        [InlineData(CANDefinitionSize.Byte, CANDefinitionEnd.Big, 0x00F0, 0, new byte[] { 0xA7 }, 1f, 0f, 0, 10f)]
        // Negative values: 0x9C is -100, 0xFF38 is -200, and the 12 bits 0xF00 of 0x0F00 are -256.
        [InlineData(CANDefinitionSize.Signed_Byte, CANDefinitionEnd.Big, 0xFFFF, 0, new byte[] { 0x9C }, 1f, 0f, 0, -100f)]
        [InlineData(CANDefinitionSize.Signed_Word, CANDefinitionEnd.Big, 0xFFFF, 0, new byte[] { 0xFF, 0x38 }, 1f, 0f, 0, -200f)]
        [InlineData(CANDefinitionSize.Signed_Word, CANDefinitionEnd.Little, 0x0FFF, 0, new byte[] { 0x00, 0x0F }, 1f, 0f, 0, -256f)]
        public void CanChannelValueFromFrame(CANDefinitionSize size, CANDefinitionEnd endian, int mask, int position, byte[] data, float divisor, float postOffset, int decimalPlaces, float expected)
        {
            CANDefinition c = new CANDefinition { Size = size, Endian = endian, Mask = (ushort)mask, Position = position, Divisor = divisor, PostOffset = postOffset, DecimalPlaces = decimalPlaces };

            // Position counts bytes into the frame: position 2 of the four bytes reads 0x12 then
            // 0x34.
            c.Process(new BaseCANMessage(data));

            // Current is the raw value divided by Divisor, then PostOffset is added, then it is
            // rounded to DecimalPlaces: 4660 / 10 - 40 = 426, and 200 / 3 = 66.67 gives 66.7 to
            // one place.
            Assert.Equal(expected, c.Current);
        }

        [Theory]
        // The supply voltage: 500 x 0.0278 - 0.2.
        [InlineData(eChannelType.ADC6, 500, 1, 13.7f)]
        [InlineData(eChannelType.ADC2, 777, -2, 800f)]
        public void AdcChannelValueFromReading(eChannelType type, int reading, int decimalPlaces, float expected)
        {
            ADCDefinition a = new ADCDefinition { ChannelType = type, DecimalPlaces = decimalPlaces };

            a.Process((ushort)reading);

            Assert.Equal(expected, a.Current);
            // CurrentAsString shows as many places as DecimalPlaces but never fewer than zero:
            // 13.7 with 1 gives "13.7", 800 with -2 gives "800".
            Assert.Equal(expected.ToString("F" + Math.Max(0, decimalPlaces)), a.CurrentAsString);
        }
    }
}
