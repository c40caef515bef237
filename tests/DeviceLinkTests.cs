using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using SerialComms;
using Xunit;
using Zenretia.Config;
using Zenretia.Dashboarder;
using Settings = Zenretia.Dashboarder.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// The dashboard stand-in (stubs/dash-device/run) on a pty of its own; Dispose ends it and its
    /// socat. The test host gets LD_PRELOAD=libtiocm.so from stubs/dash-device/bin/tiocm.runsettings.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        static int count;
        public readonly string Port = string.Format("/dev/ttyUSBtest{0}n{1}", Process.GetCurrentProcess().Id, Interlocked.Increment(ref count));
        public readonly string State;
        readonly List<string> log = new List<string>();
        readonly Process run;

        public StandIn(string state)
        {
            State = state;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/dash-device/run")))
                dir = Path.GetDirectoryName(dir);
            run = Process.Start(new ProcessStartInfo(Path.Combine(dir, "stubs/dash-device/run"), "--no-build --lap 6 --port " + Port + " --state " + state) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output arrives on another thread while Logged reads on the test thread, so both lock
            // the list; the null line sent when the stream ends is stored as empty.
            run.OutputDataReceived += (s, e) => { lock (log) log.Add(e.Data ?? ""); };
            run.BeginOutputReadLine();
            // Pump waits up to its 15 s default for the start-up line; on a timeout the process is
            // ended before the test fails.
            if (!DeviceLinkTests.Pump(() => Logged("Dashboard stand-in")))
            {
                Dispose();
                Assert.True(false, "stand-in did not start");
            }
        }

        public bool Logged(string text)
        {
            lock (log)
                return log.Any(l => l.Contains(text));
        }

        public void Dispose()
        {
            // The port is closed before the process gets SIGTERM, and then Dispose waits at most
            // 10 s for it to exit.
            CommsManager.Close();
            Process.Start("kill", "-TERM " + run.Id).WaitForExit();
            run.WaitForExit(10000);
        }
    }

    /// <summary>
    /// Tests in the Config collection never run in parallel with one another, which the shared
    /// Settings and the static CommsManager events require.
    /// </summary>
    [Collection("Config")]
    public class DeviceLinkTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly string state = Path.Combine(Path.GetTempPath(), "dash-" + Guid.NewGuid().ToString("N"));
        frmMain form;
        readonly List<string> asked = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, both while Pump calls DoEvents and inside
        /// a modal dialog's own message loop.
        /// </summary>
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly Dictionary<string, DialogResult> answers = new Dictionary<string, DialogResult>();
        /// <summary>
        /// Read once per test, because the serial port test saves a new port; Dispose writes this
        /// value back.
        /// </summary>
        readonly string savedPort = Settings.Default.SerialPort;

        public DeviceLinkTests()
        {
            Directory.CreateDirectory(state);
            // Answers the dialogs a test names, and ends any left open after a minute.
            Stopwatch age = Stopwatch.StartNew();
            answerer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f != form && f.Modal && answers.ContainsKey(f.Text))
                    {
                        asked.Add(f.Text);
                        // Setting DialogResult on a modal form closes it and hands that result to
                        // the code that showed it.
                        f.DialogResult = answers[f.Text];
                    }
                    else if (f != form && f.Modal && age.ElapsedMilliseconds > 60000)
                        f.DialogResult = DialogResult.Cancel;
            };
            answerer.Start();
        }

        public void Dispose()
        {
            // The answerer stops first so it cannot act on dialogs raised during teardown.
            answerer.Dispose();
            CommsManager.Close();
            // Otherwise the static events would still hold handlers bound to this form when the
            // next test wires up its own.
            CommsManager.Received = null;
            CommsManager.LinkState = null;
            CommsManager.Debug = null;
            if (form != null)
            {
                Project().Dirty = false;
                form.Dispose();
            }
            Settings.Default.SerialPort = savedPort;
            Settings.Default.Save();
            Directory.Delete(state, true);
        }

        /// <summary>
        /// As Program starts it, without showing it: frmMain_Shown would open the test host's
        /// command line as a project, so its comms wiring and new project are done here. The
        /// handle lets the comms handlers post to the form. Its port scan sees the stand-ins
        /// already started.
        /// </summary>
        static frmMain Start()
        {
            frmMain f = new frmMain();
            // Reading Handle creates the window handle, which the form would otherwise not get
            // because it is never shown.
            Assert.NotEqual(IntPtr.Zero, f.Handle);
            typeof(frmMain).GetMethod("CreateNewProject", Any).Invoke(f, null);
            typeof(frmMain).GetField("frmProgress", Any).SetValue(f, new Progress());
            // The handlers are bound by name to frmMain's methods; each Start adds another set, so
            // the events are cleared before a second form is started.
            CommsManager.Debug += (EventHandler<DebugEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<DebugEventArgs>), f, "CommsDebug");
            CommsManager.LinkState += (EventHandler<EventArgs>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs>), f, "LinkState");
            CommsManager.Received += (EventHandler<SerialMessageEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<SerialMessageEventArgs>), f, "Received");
            return f;
        }

        /// <summary>
        /// Processes pending window messages every 20 ms until done returns true, and returns false
        /// once ms milliseconds have passed; a condition that is already true returns at once
        /// without pumping.
        /// </summary>
        public static bool Pump(Func<bool> done, int ms = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        T Field<T>(string name)
        {
            return (T)typeof(frmMain).GetField(name, Any).GetValue(form);
        }

        object Call(string method, object sender = null, EventArgs e = null)
        {
            return typeof(frmMain).GetMethod(method, Any).Invoke(form, new object[] { sender, e ?? EventArgs.Empty });
        }

        Project Project()
        {
            return Field<Project>("project");
        }

        /// <summary>
        /// The device image: length word, then the project's binary.
        /// </summary>
        static byte[] Image(Project p)
        {
            MemoryStream ms = new MemoryStream();
            p.GetBinary(new BinaryWriter(ms));
            // The length goes low byte first, then high byte: a 300-byte binary gives 44, 1. Only
            // the lowest 16 bits of the length are kept.
            return new byte[] { (byte)ms.Length, (byte)(ms.Length >> 8) }.Concat(ms.ToArray()).ToArray();
        }

        StandIn Connect()
        {
            StandIn dash = new StandIn(state);
            if (form == null)
                form = Start();
            typeof(frmMain).GetField("DashCRC", Any).SetValue(form, (ushort)0);
            CommsManager.Port = dash.Port;
            // A nonzero DashCRC is taken as the FlashQuery reply arriving after Port is set.
            Assert.True(Pump(() => Field<ushort>("DashCRC") != 0), "no FlashQuery reply");
            return dash;
        }

        [Fact]
        public void SerialPortMenuListsStandInAndChoiceReopensAtNextStart()
        {
            using (StandIn dash = new StandIn(state))
            {
                form = Start();
                Call("mnuSerialPort_DropDownOpening");
                ToolStripMenuItem item = Field<ToolStripMenuItem>("mnuSerialPort").DropDownItems.Cast<ToolStripMenuItem>().Single(i => (i.Tag as CommPortName).PortName == dash.Port);
                Call("mnuSerialPort_Click", item);
                Assert.True(Pump(() => CommsManager.IsOpen));
                Assert.Contains("Opened ok", Field<TextBox>("txtDebug").Text);

                // This is the same teardown as Dispose, so the second form is the only one wired
                // to the comms events.
                CommsManager.Close();
                CommsManager.Received = null;
                CommsManager.LinkState = null;
                CommsManager.Debug = null;
                form.Dispose();
                form = Start();
                // The port chosen with the first form must be reopened when the next form starts,
                // without any menu click.
                Assert.True(Pump(() => CommsManager.IsOpen && CommsManager.Port == dash.Port));
            }
        }

        [Fact]
        public void StatusShowsLinkVersionLampsValuesAndAlarms()
        {
            using (StandIn dash = Connect())
            {
                ChannelDefinition rpm = Project().Channels[eChannelType.EngineSpeed];
                ChannelDefinition coolant = Project().Channels[eChannelType.EngineCoolantTemperature];
                string before = rpm.CurrentAsString;
                // Waits until the engine speed differs from its first reading and the coolant
                // channel shows the Alarm16 image in the abbreviation column.
                Assert.True(Pump(() => rpm.CurrentAsString != before && "Alarm16".Equals(Field<OLVColumn>("colChannelAbbr").ImageGetter(coolant))));
                Assert.Equal(rpm.CurrentAsString, Field<OLVColumn>("colChannelValue").AspectGetter(rpm));
                Assert.Equal("Dash: v" + Utilities.Utilities.FindVersion(), Field<Label>("lblDashVersion").Text);
                Assert.Equal(Color.LimeGreen, Field<ToolStripStatusLabel>("DisplayLink").BackColor);
                Assert.Equal(Color.LimeGreen, Field<ToolStripStatusLabel>("CANRx1").BackColor);
            }
        }

        [Theory]
        [InlineData(true, "Save")]
        [InlineData(false, "Confirm")]
        public void ExitAsksToSendOnlyWhenDashHoldsAnotherConfiguration(bool sameImage, string question)
        {
            form = Start();
            if (sameImage)
                File.WriteAllBytes(Path.Combine(state, "config"), Image(Project()));
            using (StandIn dash = Connect())
            {
                Project().Dirty = true;
                // Both answers are Cancel, so whichever dialog appears cancels the close, and
                // asked must then hold that one title and nothing else.
                answers["Confirm"] = answers["Save"] = DialogResult.Cancel;
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // The closing handler is called directly with fresh event args, so the form stays
                // open and its Cancel flag can be read.
                Call("frmMain_FormClosing", form, closing);
                Assert.True(closing.Cancel);
                Assert.Equal(new[] { question }, asked);
            }
        }

        [Fact]
        public void SentConfigurationIsKeptAcrossRestartAndReceivedBack()
        {
            Project sent = null;
            using (StandIn dash = Connect())
            {
                sent = Project();
                // Warning is answered Yes, which lets the send go ahead.
                answers["Warning"] = DialogResult.Yes;
                Call("downloadToolStripMenuItem_Click");
                Assert.True(Pump(() => dash.Logged("FlashConfig: flashed")));
            }
            using (StandIn dash = Connect())
            {
                Assert.Equal(Utilities.CRCChecker.GetCRC(Image(sent), Image(sent).Length), Field<ushort>("DashCRC"));
                Call("receiveFromDashboardToolStripMenuItem_Click");
                // Receiving replaces the form's project with a new object, so the wait ends on
                // that reference change; the two images must then match byte for byte.
                Assert.True(Pump(() => Project() != sent));
                Assert.Equal(Image(sent), Image(Project()));
            }
        }

        [Fact]
        public void UndecodableImageIsReportedAndOpenProjectKept()
        {
            // Read with Image's layout, this is a length word of 4 followed by four bytes that are
            // not a project binary.
            File.WriteAllBytes(Path.Combine(state, "config"), new byte[] { 4, 0, 1, 2, 3, 4 });
            using (StandIn dash = Connect())
            {
                Project open = Project();
                answers["Receive Configuration"] = DialogResult.OK;
                Call("receiveFromDashboardToolStripMenuItem_Click");
                // Any dialog the answerer records ends the wait; the form must still hold the same
                // project object.
                Assert.True(Pump(() => asked.Count > 0));
                Assert.Same(open, Project());
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ResetOdometerShownOnlyToSuperuser(bool superuser)
        {
            // The key is created only for the superuser case; the finally block removes it in both
            // cases, passing false so that a missing key raises no error.
            const string key = @"Software\Zenretia Display 2";
            if (superuser)
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key).SetValue("superduperuser", "True");
            try
            {
                form = Start();
                // The test host's command line is no project file: its error is answered.
                answers["Error"] = DialogResult.OK;
                // frmMain_Shown is called directly because Start leaves the form unshown; whether
                // the reset item is available is checked after it runs.
                Call("frmMain_Shown");
                Assert.Equal(superuser, Field<ToolStripMenuItem>("resetOdometerToolStripMenuItem").Available);
            }
            finally
            {
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
        }

        [Theory]
        [InlineData("clearSplashScreenToolStripMenuItem_Click", "ClearSplash")]
        [InlineData("resetDashboardToolStripMenuItem_Click", "Reset")]
        [InlineData("resetOdometerToolStripMenuItem_Click", "ResetOdometer")]
        public void ToolsRequestsReachTheDash(string handler, string request)
        {
            using (StandIn dash = Connect())
            {
                Call(handler);
                Assert.True(Pump(() => dash.Logged(request)));
            }
        }

        [Fact]
        public void SplashPickedAndPreviewedIsSentWholeThenDashResets()
        {
            string picture = Path.Combine(state, "splash.png");
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Navy);
                    g.FillEllipse(Brushes.Orange, 5, 5, 20, 15);
                }
                // Pixel 127 ends a run of exactly 127 equal pixels.
                b.SetPixel(7, 3, Color.Orange);
                b.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (StandIn dash = Connect())
            {
                // Mono's file dialog is answered through its own name box and Open button, the
                // preview with OK once it has encoded the picture. A guard of its own cancels
                // whatever is left open after 30 s (a tick's own dialog holds back its timer).
                OpenFileDialog open = Field<OpenFileDialog>("dlgOpenImage");
                Func<string, object> inner = name => typeof(FileDialog).GetField(name, Any).GetValue(open);
                Form openForm = (Form)typeof(CommonDialog).GetField("form", Any).GetValue(open);
                byte[] encoded = null;
                Bitmap shown = null;
                // Both timers tick while the menu handler below is blocked in its modal dialogs;
                // they stop when they are disposed after it returns.
                using (System.Windows.Forms.Timer picker = new System.Windows.Forms.Timer { Interval = 100 })
                using (System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 30000 })
                {
                    picker.Tick += (s, e) =>
                    {
                        Splash preview = Application.OpenForms.OfType<Splash>().FirstOrDefault(f => f.Visible);
                        // While the file dialog is visible, each tick types the picture's path and
                        // clicks Open; once a visible preview has its encoded stream, the bytes
                        // and the shown image are taken before OK closes it.
                        if (openForm.Visible)
                        {
                            ((ComboBox)inner("fileNameComboBox")).Text = picture;
                            ((Button)inner("openSaveButton")).PerformClick();
                        }
                        else if (preview != null && preview.Stream != null)
                        {
                            encoded = preview.Stream.ToArray();
                            shown = (Bitmap)((PictureBox)typeof(Splash).GetField("result", Any).GetValue(preview)).BackgroundImage;
                            preview.DialogResult = DialogResult.OK;
                        }
                    };
                    guard.Tick += (s, e) =>
                    {
                        picker.Stop();
                        // The forms are collected into a list first, because closing them changes
                        // Application.OpenForms during the loop.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != openForm).ToList())
                            f.DialogResult = DialogResult.Cancel;
                        if (openForm.Visible)
                            ((Button)inner("cancelButton")).PerformClick();
                    };
                    picker.Start();
                    guard.Start();
                    Call("sendSplashScreenToDashboardToolStripMenuItem_Click");
                }
                Assert.NotNull(encoded);
                // The encoding starts with the width and the height, each as a little-endian
                // 16-bit value: 40, 0 and 30, 0.
                Assert.Equal(new byte[] { 40, 0, 30, 0 }, encoded.Take(4));
                // The preview is decoded from the encoded bytes: it shows the picture's own pixels.
                using (Bitmap b = new Bitmap(picture))
                    for (int i = 0; i < 40 * 30; i++)
                        Assert.Equal(b.GetPixel(i % 40, i / 40).ToArgb(), shown.GetPixel(i % 40, i / 40).ToArgb());
                Assert.True(Pump(() => dash.Logged("Reset")), "no Reset after the splash");
                Assert.Equal(encoded, File.ReadAllBytes(Path.Combine(state, "splash")));
            }
        }
    }
}
