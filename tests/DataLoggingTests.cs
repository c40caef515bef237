/*
 * Tests the Data Logging tab. One test checks that the tab's list shows one item for each project
 * channel, and that ticking an item sets Logged on that channel and marks the project changed. The
 * other runs against StandIn, which keeps its state in a temp folder: it opens the comms port,
 * reads the log's end, resets the log, then downloads it to a .gdv file. That file is read with
 * LansaTo.GraphData and each sample is compared with the matching record in StandIn's "log" file.
 * The finally block removes the file and the state folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SerialComms;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;

namespace Tests
{
    /// <summary>
    /// The main window's Data Logging tab; its log buttons against the dashboard stand-in.
    /// </summary>
    [Collection("Config")]
    public class DataLoggingTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Discards the handler's return value; a handler's exception reaches the test wrapped in
        /// TargetInvocationException.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        static frmMain NewForm()
        {
            frmMain form = new frmMain();
            Call(form, "CreateNewProject");
            return form;
        }

        [Fact]
        public void TabListsTheChannelsAndTickingOneLogsItAndMarksTheProject()
        {
            frmMain form = NewForm();
            Project project = Field<Project>(form, "project");
            project.Dirty = false;

            // The tab is selected before its list is read.
            Field<TabControl>(form, "tabMain").SelectedTab = Field<TabPage>(form, "tabDataLogging");
            CheckedListBox list = Field<CheckedListBox>(Field<DataLogging>(form, "dataLogging1"), "lstLogged");
            Assert.Equal(project.Channels.Count, list.Items.Count);
            // Checking the first item runs the list's check handling, as a click would.
            list.SetItemChecked(0, true);

            Assert.True(((ChannelDefinition)list.Items[0]).Logged);
            Assert.True(project.Dirty);
        }

        /// <summary>
        /// The stand-in logs from its start and keeps its log in the state file "log", in the
        /// record layout of DataLogging.cs.
        /// </summary>
        [Fact]
        public void ResetEmptiesTheLogAndDownloadGivesLansaToTheSamplesLoggedSince()
        {
            // A unique folder for StandIn's state; the .gdv file is named after it.
            string state = Path.Combine(Path.GetTempPath(), "dash-" + Guid.NewGuid().ToString("N"));
            string file = state + ".gdv";
            // A progress dialog still open after 20 s is closed, which fails the download.
            System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 20000 };
            guard.Tick += delegate { foreach (Progress p in Application.OpenForms.OfType<Progress>().ToList()) p.Close(); };
            try
            {
                using (StandIn dash = new StandIn(state))
                {
                    DataLogging logging = Field<DataLogging>(NewForm(), "dataLogging1");
                    // Reading Handle creates the control's window handle, which the comms replies
                    // are handled through.
                    Assert.NotEqual(IntPtr.Zero, logging.Handle);
                    CommsManager.Open(dash.Port);
                    Assert.True(DeviceLinkTests.Pump(() => CommsManager.IsOpen));

                    // Gives StandIn time to log more records before the log info is read.
                    Thread.Sleep(1000);
                    Call(logging, "btnGetLogInfo_Click", null, EventArgs.Empty);
                    // Waits, through DeviceLinkTests.Pump, until at least ten records are
                    // reported.
                    Assert.True(DeviceLinkTests.Pump(() => Field<int>(logging, "logEnd") >= 10 * DataLogging.RECORD_SIZE));
                    int before = Field<int>(logging, "logEnd");
                    Call(logging, "btnResetLog_Click", null, EventArgs.Empty);
                    // After the reset the reported end must drop below the earlier value.
                    Assert.True(DeviceLinkTests.Pump(() => Field<int>(logging, "logEnd") < before));

                    Thread.Sleep(1000);
                    // The guard only runs during the download.
                    guard.Start();
                    Assert.True(logging.DownloadLog(file));
                }

                LansaTo.GraphData data = new LansaTo.GraphData();
                Assert.True(data.GReadFile(file));
                byte[] log = File.ReadAllBytes(Path.Combine(state, "log"));
                // At least 8 samples are needed, and never more than the records held in "log".
                Assert.InRange(data.InputData.Count, 8, log.Length / DataLogging.RECORD_SIZE);
                for (int n = 0; n < data.InputData.Count; n++)
                {
                    // Record n starts at n × RECORD_SIZE; byte 16 holds the gear character, and 32
                    // floats of 4 bytes each follow from byte 17.
                    int record = n * DataLogging.RECORD_SIZE;
                    Assert.Equal((char)log[record + 16], data.InputData[n].GearDigit);
                    for (int i = 0; i < 32; i++)
                    {
                        double sent = BitConverter.ToSingle(log, record + 17 + 4 * i);
                        // Allows a relative error of 1e-5 plus 1e-6; for a sent value of 100 the
                        // range is 99.998999 to 100.001001.
                        Assert.InRange(data.InputData[n].Value[(LansaTo.eChannelDashViewType)i], sent - 1e-5 * Math.Abs(sent) - 1e-6, sent + 1e-5 * Math.Abs(sent) + 1e-6);
                    }
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the temp file and the state folder are
                // always removed.
                guard.Dispose();
                File.Delete(file);
                Directory.Delete(state, true);
            }
        }
    }
}
