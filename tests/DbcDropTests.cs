/*
 * Feeds signals parsed from a small DBC database into frmMain's drag-and-drop handlers and checks
 * how the dropped signal sets up a CAN channel. Drop builds the database from a temporary file and
 * creates a new project on a form that it disposes afterwards. It then calls the can-drop handler
 * and, only when that accepts, the dropped handler, in the order a real drag calls them. The tests
 * compare the channel's fields with the signal's start bit, length, byte order, sign, factor,
 * offset and range.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;

namespace Tests
{
    public class DbcDropTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Message 1280 holds four signals: a signed 16-bit Motorola word, a 4-bit multiplexed
        /// Intel field, a 12-bit Motorola field and a 32-bit Intel field.
        /// </summary>
        const string Dbc =
            "VERSION \"\"\n\nBU_: ECU DASH\n\n" +
            "BO_ 1280 EngineData: 8 ECU\n" +
            " SG_ OilPress : 31|16@0- (0.1,-5) [-5|1000] \"kPa\" DASH\n" +
            " SG_ Lambda m1 : 12|4@1+ (0.5,0) [0|0] \"\" DASH\n" +
            " SG_ Boost : 39|12@0+ (1,0) [0|4095] \"\" DASH\n" +
            " SG_ Fuel : 32|32@1+ (1,0) [0|100] \"l\" DASH\n";

        /// <summary>
        /// Drops the named signal of the test file onto the first CAN channel of a new project
        /// through frmMain's handlers; returns the channel, or null when the drop is refused.
        /// </summary>
        static CANDefinition Drop(string signalName, out Project project)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Dbc);
            DBCSignal signal = new DBCDatabase(path).Signals.Single(s => s.Name == signalName);
            // The signal has already been taken, so the temporary file is removed before the form
            // is created.
            File.Delete(path);

            using (frmMain form = new frmMain())
            {
                typeof(frmMain).GetMethod("CreateNewProject", Any).Invoke(form, null);
                project = (Project)typeof(frmMain).GetField("project", Any).GetValue(form);
                CANDefinition channel = project.Channels.OfType<CANDefinition>().First();

                ModelDropEventArgs e = new ModelDropEventArgs();
                typeof(ModelDropEventArgs).GetProperty("SourceModels").SetValue(e, new ArrayList { signal });
                typeof(ModelDropEventArgs).GetProperty("TargetModel").SetValue(e, channel);
                typeof(frmMain).GetMethod("lstChannels_ModelCanDrop", Any).Invoke(form, new object[] { null, e });
                // Only a Copy effect means the channel accepts the signal; otherwise the dropped
                // handler is never reached.
                if (e.Effect != DragDropEffects.Copy)
                    return null;
                typeof(frmMain).GetMethod("lstChannels_ModelDropped", Any).Invoke(form, new object[] { null, e });
                return channel;
            }
        }

        [Fact]
        public void SignalDroppedOnChannelSetsItUp()
        {
            Project project;
            CANDefinition c = Drop("OilPress", out project);

            // In DBC Motorola notation start bit 31 is the top bit of byte 3, so the 16 bits fill
            // bytes 3 and 4 completely, giving position 3 and an all-ones mask.
            Assert.Equal(new object[] { 1280u, 3, CANDefinitionSize.Signed_Word, CANDefinitionEnd.Big, (ushort)0xFFFF },
                new object[] { c.Id, c.Position, c.Size, c.Endian, c.Mask });
            Assert.Equal(new[] { 0f, 0.1f, 1f, -5f, -5f, 1000f },
                new[] { c.PreOffset, c.Scale, c.Divisor, c.PostOffset, c.MinimumValue, c.MaximumValue });
            Assert.True(project.Dirty);
        }

        [Theory]
        [InlineData("Lambda", 1, CANDefinitionSize.Byte, CANDefinitionEnd.Little, 0x00F0)]
        [InlineData("Boost", 4, CANDefinitionSize.Word, CANDefinitionEnd.Big, 0xFFF0)]
        public void PartOfAByteOrWordIsMasked(string signal, int position, CANDefinitionSize size, CANDefinitionEnd endian, int mask)
        {
            Project project;
            CANDefinition c = Drop(signal, out project);

            Assert.Equal(new object[] { position, size, endian, (ushort)mask }, new object[] { c.Position, c.Size, c.Endian, c.Mask });
        }

        [Fact]
        public void SignalWiderThanAWordIsRefused()
        {
            Project project;
            // Fuel is 32 bits wide, so the can-drop handler refuses it and Drop returns null.
            Assert.Null(Drop("Fuel", out project));
        }
    }
}
