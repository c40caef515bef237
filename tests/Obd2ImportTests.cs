using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using SerialComms;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;

namespace Tests
{
    /// <summary>
    /// Tools -> Import OBD2 against the dashboard stand-in, whose simulated vehicle supports the
    /// PIDs given at its start; then listed PIDs dropped onto channels through frmMain's handlers.
    /// </summary>
    [Collection("Config")]
    public class Obd2ImportTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        static DragDropEffects Drop(frmMain form, object model, object target)
        {
            ModelDropEventArgs e = new ModelDropEventArgs();
            typeof(ModelDropEventArgs).GetProperty("SourceModels").SetValue(e, new ArrayList { model });
            typeof(ModelDropEventArgs).GetProperty("TargetModel").SetValue(e, target);
            typeof(frmMain).GetMethod("lstChannels_ModelCanDrop", Any).Invoke(form, new object[] { null, e });
            if (e.Effect == DragDropEffects.Copy)
                typeof(frmMain).GetMethod("lstChannels_ModelDropped", Any).Invoke(form, new object[] { null, e });
            return e.Effect;
        }

        [Fact]
        public void ScanListsTheVehiclesPidsAndADropSetsUpTheChannel()
        {
            string state = Path.Combine(Path.GetTempPath(), "dash-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(state);
            // 0x20, 0x40 and 0x80 are each the last PID of a word of the bitmap.
            Environment.SetEnvironmentVariable("DASH_OBD2_PIDS", "05,0C,20,40,80");
            try
            {
                using (StandIn dash = new StandIn(state))
                using (frmMain form = new frmMain())
                {
                    Environment.SetEnvironmentVariable("DASH_OBD2_PIDS", null);
                    typeof(frmMain).GetMethod("CreateNewProject", Any).Invoke(form, null);
                    Project project = Field<Project>(form, "project");
                    OBD2Import import = Field<OBD2Import>(form, "obD2ImportList");
                    // As when the tab shows: the reply is posted to the list's thread.
                    Assert.NotEqual(IntPtr.Zero, import.Handle);
                    CommsManager.Open(dash.Port);

                    typeof(frmMain).GetMethod("importOBD2ToolStripMenuItem_Click", Any).Invoke(form, new object[] { null, EventArgs.Empty });
                    ObjectListView list = Field<ObjectListView>(import, "objectListView1");
                    Assert.True(DeviceLinkTests.Pump(() => list.Objects.Cast<object>().Any()), "no scan listed");
                    OBD2PID[] pids = list.Objects.Cast<OBD2PID>().ToArray();
                    Assert.Equal(new[] { 0x05, 0x0C, 0x20, 0x40, 0x80 }, pids.Select(p => p.Pid));

                    // Engine speed is (256 A + B) / 4 of the service 01 reply (length, 0x41, PID, A, B).
                    CANDefinition rpm = (CANDefinition)project.Channels[eChannelType.EngineSpeed];
                    Assert.Equal(DragDropEffects.Copy, Drop(form, pids[1], rpm));
                    Assert.Equal(new object[] { CANDefinitionType.OBD2, (byte)1, (ushort)0x0C, 3, CANDefinitionSize.Word, CANDefinitionEnd.Big, (ushort)0xFFFF },
                        new object[] { rpm.FormatType, rpm.Obd2ServiceMode, rpm.CompoundId, rpm.Position, rpm.Size, rpm.Endian, rpm.Mask });
                    Assert.Equal(new[] { 0f, 1f, 4f, 0f, 0f, 16383.75f },
                        new[] { rpm.PreOffset, rpm.Scale, rpm.Divisor, rpm.PostOffset, rpm.MinimumValue, rpm.MaximumValue });
                    Assert.True(project.Dirty);

                    // A PIDs-supported bitmap holds no value, and an ADC channel is no CAN channel.
                    Assert.Equal(DragDropEffects.None, Drop(form, pids[2], project.Channels[eChannelType.EngineCoolantTemperature]));
                    Assert.Equal(DragDropEffects.None, Drop(form, pids[0], project.Channels[eChannelType.ADC2]));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("DASH_OBD2_PIDS", null);
                Directory.Delete(state, true);
            }
        }
    }
}
