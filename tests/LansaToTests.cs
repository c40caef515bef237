/*
 * Runs the LansaTo viewer's frmMain on generated log files and checks file opening, curves per
 * lap, zoom, markers, keys, the properties panel, the scale bar, the cursor readout and saved
 * settings. WriteLog builds each log in a folder per test, Show opens a form on it, and private
 * members are reached through the Get and Call reflection helpers. Keys that must reach the
 * focused control are sent through xdotool while InFormLoop runs the form's own message loop. The
 * constructor and Dispose both reset the application's saved settings, so each test starts from
 * the defaults and leaves nothing behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LansaTo;
using Xunit;
using ZedGraph;

namespace Tests
{
    [Collection("Config")]
    public class LansaToTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly string dir = Path.Combine(Path.GetTempPath(), "lansato-" + Guid.NewGuid().ToString("N"));
        frmMain form;

        public LansaToTests()
        {
            Directory.CreateDirectory(dir);
            // xunit runs a shadow copy of LansaTo.exe: the myregutil stand-in goes beside it, as
            // it goes beside the real one.
            string lib = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "libmyregutil.so");
            if (!File.Exists(lib))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libmyregutil.so"), lib);
            Settings.Reset();
        }

        static System.Configuration.ApplicationSettingsBase Settings
        {
            // The settings class is looked up by name in frmMain's assembly, and its static
            // Default property is read with a null target.
            get { return (System.Configuration.ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("LansaTo.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
            Settings.Reset();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A log of two segments (laps), 100 samples 50 ms apart each; channel 0 rises by 1 per
        /// sample, channel 1 falls by 0.1, channel 2 is 100 for 50 samples and then 1, the gear
        /// goes 1,2,3 every 30 samples.
        /// </summary>
        string WriteLog(string name, bool good = true)
        {
            // Ten header lines come first, the last naming Epoch, Time, Valid, Logged and Ch0 to
            // Ch31; the single-sample test below keeps them by taking eleven lines.
            StringBuilder sb = new StringBuilder("___DATE___:\r\n13/12/2026\r\n___TIME___:\r\n10:00\r\n___CAR___:\r\nTest Car\r\n" +
                "___EVENT___:\r\nTrack Day\r\n___HEADER___:\r\nEpoch,Time,Valid,Logged," +
                string.Join(",", Enumerable.Range(0, 32).Select(i => "Ch" + i)) + "\r\n");
            for (int lap = 0; lap < 2; lap++)
                for (int k = 0; k < 100; k++)
                {
                    // Only the first sample of the second lap gets a Logged value with bit 31 set;
                    // every other sample has 3.
                    uint logged = (k == 0 && lap == 1) ? 0x80000003u : 3u;
                    // The invariant culture keeps a dot as the decimal separator; at k = 99
                    // channel 1 is -9.9 and channel 2 is 1.
                    string values = string.Join(",", Enumerable.Range(0, 32).Select(i => (i == 0 ? k : i == 1 ? -k / 10.0 : i == 2 ? (k < 50 ? 100 : 1) : i).ToString(System.Globalization.CultureInfo.InvariantCulture)));
                    // Time is lap * 20000 + k * 50 ms, so the second lap starts at 20000 and the
                    // log ends at 24950. The field after Logged is 1 + k / 30 in integer division,
                    // for example 2 for k = 30 to 59. A bad log puts a lone x where the values go.
                    sb.AppendFormat("1000,{0},7,{1},{2},{3}\r\n", lap * 20000 + k * 50, logged, 1 + k / 30, good ? values : "x");
                }
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        /// <summary>
        /// Both helpers look members up on the object's runtime type, public or not, instance
        /// members only.
        /// </summary>
        object Get(object o, string field) { return o.GetType().GetField(field, Any).GetValue(o); }
        object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Any).Invoke(o, args); }
        GraphPane Pane { get { return ((ZedGraphControl)Get(form, "zedGraph")).GraphPane; } }
        /// <summary>
        /// Gives the channel number of each drawn curve, in drawing order, read from its CurveTag.
        /// </summary>
        List<int> CurveChannels { get { return Pane.CurveList.Select(c => ((CurveTag)c.Tag).Channel).ToList(); } }

        frmMain Show(string file)
        {
            form = new frmMain(file);
            form.Show();
            // DoEvents lets the form handle the messages that showing it posts before the test
            // reads its state.
            Application.DoEvents();
            return form;
        }

        /// <summary>A click on the drawn check box of a channel in the list.</summary>
        void ClickTick(int index)
        {
            ColouredCheckListBox list = (ColouredCheckListBox)Get(form, "lstChannels");
            System.Drawing.Rectangle item = list.GetItemRectangle(index);
            // OnMouseClick is protected, so it is invoked by reflection; x lies 5 px inside the
            // item and y at its middle.
            Call(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + item.Height / 2, 0));
        }

        [Fact]
        public void FileOnCommandLineOpens_TickDrawsChannelPerLap_UntickRemoves()
        {
            Show(WriteLog("run.gdv"));
            Assert.Contains("run.gdv", form.Text);
            Assert.Equal(new[] { "Lap 1", "Lap 2" }, Pane.GraphObjList.OfType<TextObj>().Select(t => t.Text));

            ClickTick(0);
            Assert.Equal(new List<int> { 0, 0 }, CurveChannels);      // one curve per lap
            Assert.Equal(1.0, Pane.CurveList[0].Points[99].Y, 6);     // 0..99 drawn on its own 0..1 scale
            GraphData data = (GraphData)Get(form, "data");
            Assert.Equal(200, data.InputData.Count);                 // no line dropped for its minus signs
            // Channel 1's lowest value is -99 / 10.
            Assert.Equal(-9.9, data.MinDataValues[1], 6);

            // A second click on the same box unticks the channel and removes both of its curves.
            ClickTick(0);
            Assert.Empty(Pane.CurveList);
        }

        [Theory]
        [InlineData("missing.gdv")]
        [InlineData("bad.gdv")]
        public void FileWithoutGoodDataLineSaysSoAndDrawsNothing(string name)
        {
            if (name == "bad.gdv")
                WriteLog(name, false);
            Show(null);
            // A channel is ticked first, so any data the file yielded would be drawn and appear in
            // CurveList.
            ClickTick(0);
            Call(form, "OpenFile", Path.Combine(dir, name));

            Assert.Contains("no valid data", ((ToolStripStatusLabel)Get(form, "lblStatus")).Text);
            Assert.Empty(Pane.CurveList);
        }

        [Fact]
        public void FileOpenShowsPreviewAndLoadsChosenFile()
        {
            WriteLog("other.gdv");
            Show(null);

            string previewCar = null;
            int ticks = 0;
            // The file dialog is modal, so it is driven from a form timer that ticks inside the
            // dialog's loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Open Dashview Data File");
                // Ticks before the dialog appears return without being counted.
                if (dialog == null)
                    return;
                TextBox folder = dialog.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single(t => t.Dock == DockStyle.Fill);
                if (ticks++ == 0)
                {
                    folder.Text = dir;                                // a typed folder, shown on Enter
                    folder.Focus();
                    // Enter is pressed on the X keyboard with xdotool while the folder box has
                    // focus.
                    System.Diagnostics.Process.Start("xdotool", "key Return").WaitForExit();
                }
                // Ticks return until the list shows the file, for at most ten ticks, about two
                // seconds at 200 ms each.
                if (!dialog.Controls.OfType<ListBox>().Single().Items.Contains("other.gdv") && ticks < 10)
                    return;
                timer.Stop();
                try
                {
                    ListBox files = dialog.Controls.OfType<ListBox>().Single();
                    files.SelectedItem = "other.gdv";
                    previewCar = dialog.Controls.Find("txtCar", true).Single().Text;
                    files.FindForm().AcceptButton.PerformClick();
                }
                finally
                {
                    // The dialog is closed even when a lookup fails, so the blocked menu handler
                    // returns and the test can finish.
                    dialog.Close();
                }
            };
            timer.Start();
            Call(form, "openToolStripMenuItem_Click", form, EventArgs.Empty);
            // The menu handler returns only after the dialog has closed, so the timer has done its
            // work by this point.
            timer.Dispose();

            Assert.Equal("Test Car", previewCar);
            Assert.Contains("other.gdv", form.Text);
        }

        /// <summary>
        /// Runs the steps in the form's own message loop, which hands keys to the focused control
        /// as the program's does (Application.DoEvents skips that), then closes the form.
        /// </summary>
        void InFormLoop(Func<Task> steps)
        {
            Exception failure = null;
            Timer start = new Timer { Interval = 1 };
            // The timer's first tick runs the steps once on the UI thread; each await resumes
            // there through the form's synchronization context.
            start.Tick += async delegate
            {
                start.Stop();
                try { await steps(); }
                catch (Exception e) { failure = e; }
                // Closing the form ends Application.Run, after a failure as well.
                form.Close();
            };
            start.Start();
            Application.Run(form);
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>A key pressed on the X server's keyboard, as a user presses it.</summary>
        static async Task Press(string key)
        {
            System.Diagnostics.Process.Start("xdotool", "key " + key).WaitForExit();
            // The pause gives the key time to reach the focused control, and its effect time to be
            // drawn, before the next check.
            await Task.Delay(300);
        }

        [Fact]
        public void DragZooms_ClickSetsMarker_KeysMoveMarkerZoomPanAndShiftJump()
        {
            Show(WriteLog("run.gdv"));
            ClickTick(0);
            ZedGraphControl zgc = (ZedGraphControl)Get(form, "zedGraph");
            GraphDrawer drawer = (GraphDrawer)Get(form, "drawer");
            System.Windows.Forms.Label gear = (System.Windows.Forms.Label)Get(Get(form, "gear"), "GearName");
            double max = ((GraphData)Get(form, "data")).MaxTime, xmin, xmax;
            // VisibleRange returns the visible width and sets xmin and xmax; full is the width
            // before any zoom.
            double full = drawer.VisibleRange(out xmin, out xmax);

            System.Drawing.PointF c = zgc.GraphPane.Chart.Rect.Location + new System.Drawing.SizeF(100, 100);
            // Each mouse event lands dx pixels right of and below c, a point 100 px into the
            // chart, through the control's protected handlers.
            Action<string, int> mouse = (what, dx) => Call(zgc, "OnMouse" + what,
                new MouseEventArgs(MouseButtons.Left, 1, (int)c.X + dx, (int)c.Y + dx, 0));
            mouse("Move", 0); mouse("Down", 0); mouse("Up", 0);       // a click sets the marker
            Assert.NotNull(Get(drawer, "verticalMarker"));
            drawer.RemoveMarks();
            mouse("Down", 0); mouse("Move", 100); mouse("Up", 100);   // a drag zooms, and sets no marker
            Assert.Null(Get(drawer, "verticalMarker"));
            // A 100 px drag must narrow the view to less than half its width.
            Assert.True(drawer.VisibleRange(out xmin, out xmax) < full / 2);
            List<TextObj> laps = Pane.GraphObjList.OfType<TextObj>().ToList();     // relabelled for the visible part
            Assert.NotEmpty(laps);
            Assert.All(laps, t => Assert.InRange(t.Location.X, xmin, xmax));
            Call(form, "zoomOutAllToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(full, drawer.VisibleRange(out xmin, out xmax), 3);

            Func<double> marker = () => ((LineObj)Get(drawer, "verticalMarker")).Location.X;
            InFormLoop(async () =>
            {
                zgc.Focus();
                // The field after Logged first rises at sample 30, 1500 ms, where the gear label
                // reads 2.
                await Press("u");                                       // to the first upshift
                Assert.Equal("2", gear.Text);
                // The next fall comes at the second lap's first sample, where k = 0 gives 1 again.
                await Press("d");                                       // on to the next downshift, the second lap's start
                Assert.Equal("1", gear.Text);
                double at = marker();
                await Press("Right");
                // Right moves the marker by 0.5 percent of the full width, checked to 3 decimals.
                Assert.Equal(at + full * 0.005, marker(), 3);
                await Press("Up");                                      // zoom in
                Assert.True(drawer.VisibleRange(out xmin, out xmax) < full);
                await Press("shift+Home");
                drawer.VisibleRange(out xmin, out xmax);
                Assert.Equal(0, xmin, 3);
                await Press("Next");                                    // a page right
                // left is the xmin that panning one twentieth of the visible width to the left
                // would give, worked out before Shift+Left is pressed.
                double left = -drawer.VisibleRange(out xmin, out xmax) * 0.05 + xmin;
                await Press("shift+Left");                              // pan by a twentieth
                drawer.VisibleRange(out xmin, out xmax);
                Assert.Equal(left, xmin, 3);
                await Press("shift+End");
                drawer.VisibleRange(out xmin, out xmax);
                // Shift+End brings the right edge to the log's last time, MaxTime.
                Assert.Equal(max, xmax, 3);
                // After all these keys the graph must still hold the focus.
                Assert.True(zgc.Focused);
            });
        }

        [Fact]
        public void SelectedChannelShowsInPropertiesAndEachChangeRedrawsIt()
        {
            Show(WriteLog("run.gdv"));
            ClickTick(0);                                             // ticks and selects it
            object props = Get(form, "channelProperties");
            NumericUpDown max = (NumericUpDown)Get(props, "Scaling_Max");
            // Channel 0 runs from 0 to 99, so its scaling maximum starts at 99.
            Assert.Equal(99m, max.Value);

            max.Value = 198;
            // With a maximum of 198, the value 99 is drawn at 99 / 198 = 0.5.
            Assert.Equal(0.5, Pane.CurveList[0].Points[99].Y, 6);
            GraphDrawer drawer = (GraphDrawer)Get(form, "drawer");
            Func<double> tick = () => ((Dictionary<eChannelDashViewType, LineObj>)Get(drawer, "horizontalMarkers")).Values.Single().Location.Y;
            drawer.PanShift(1);                                       // the marker on the upshift's sample, 30
            // PanShift(1) moves the marker to sample 30, where channel 0 is 30, so its tick sits
            // at 30 / 198, about 0.1515.
            Assert.Equal(30 / 198.0, tick(), 6);

            CheckBox stepped = (CheckBox)Get(props, "Stepped_checkBox");
            stepped.Checked = true;
            // Setting Checked in code does not raise the Click handler, so the handler is called
            // by hand.
            Call(props, "Stepped_checkBox_Click", stepped, EventArgs.Empty);
            Assert.Equal(1 + 2 * 99, Pane.CurveList[0].NPts);         // a step (two points) per new value
            Assert.Equal(30 / 198.0, tick(), 6);                      // its tick on the stepped curve too

            ClickTick(2);                                             // 100, then 1: the raw 1 is no repeat of the level 1.0
            stepped.Checked = true;
            Call(props, "Stepped_checkBox_Click", stepped, EventArgs.Empty);
            CurveItem lap = Pane.CurveList.First(c => ((CurveTag)c.Tag).Channel == 2);
            // Stepped points are one first point plus two per change; channel 2 changes once, at
            // sample 50 or 2500 ms, giving 3 points, with 100 normalised to 1 and 1 to 0.
            Assert.Equal(new[] { 0, 2500, 2500.0 }, Enumerable.Range(0, lap.NPts).Select(i => lap.Points[i].X));
            Assert.Equal(new[] { 1, 1, 0.0 }, Enumerable.Range(0, lap.NPts).Select(i => lap.Points[i].Y));
            LineObj onStep = ((Dictionary<eChannelDashViewType, LineObj>)Get(drawer, "horizontalMarkers"))[eChannelDashViewType.EngineOilTemperature];
            // Sample 30 lies at 1500 ms, before the step, so the marker reads the level 100, drawn
            // at 1.0.
            Assert.Equal(1.0, onStep.Location.Y, 6);                  // the marker's tick at sample 30, past its curve's 3 points
        }

        [Fact]
        public void ScaleBarGripsPlaceTheSelectedChannel()
        {
            Show(WriteLog("run.gdv"));
            ClickTick(0);
            ScaleOffsetScrollbar bar = (ScaleOffsetScrollbar)Get(form, "scaleBar");
            bar.GripMin = 0.25;
            bar.GripMax = 0.75;
            Call(form, "scaleBar_ValueChanged", bar, EventArgs.Empty);

            Assert.Equal(0.25, Pane.CurveList[0].Points[0].Y, 2);     // 0..99 now fills the middle half
            Assert.Equal(0.75, Pane.CurveList[0].Points[99].Y, 2);
            Assert.Equal(bar.ScaleMin, Pane.YAxis.Scale.Min);         // and the Y axis is its scale
            Assert.Equal(bar.ScaleMax, Pane.YAxis.Scale.Max, 6);

            // Pressing at x 5 and mid-height lands on the thumb between grips 0.25 and 0.75.
            Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, bar.Height / 2, 0));
            Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5, 0, 0));     // the thumb dragged up past the top
            // The thumb keeps its width of 0.5, so stopping at the top value 1 puts GripMin at
            // 0.5.
            Assert.Equal(new[] { 0.5, 1 }, new[] { bar.GripMin, bar.GripMax });   // stops there with its width kept
        }

        [Fact]
        public void CursorReadoutShowsValuesAndWindowRange_CrosshairsTurnOffAndOn()
        {
            Show(WriteLog("run.gdv"));
            ClickTick(0);
            ClickTick(1);
            ZedGraphControl zgc = (ZedGraphControl)Get(form, "zedGraph");
            ListView values = (ListView)Get(form, "lstValues");
            ToolStripMenuItem crossHairs = (ToolStripMenuItem)Get(form, "crossHairsToolStripMenuItem");
            System.Drawing.PointF c = zgc.GraphPane.Chart.Rect.Location + new System.Drawing.SizeF(10, 10);
            // The crosshair is drawn as DarkGray LineObj items, so their presence shows whether it
            // is on.
            Func<bool> shown = () => Pane.GraphObjList.OfType<LineObj>().Any(l => l.Line.Color == System.Drawing.Color.DarkGray);
            Func<bool> move = () =>
            {
                Call(zgc, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, (int)c.X, (int)c.Y, 0));
                return shown();
            };

            Assert.True(move());
            ListViewItem[] rows = values.Items.Cast<ListViewItem>().ToArray();
            double x, y;
            Pane.ReverseTransform(c, out x, out y);
            // Channel 0 is k at time 50k ms, so at x ms it reads x / 50, for example 20 at 1000
            // ms; sub-items 3 and 4 hold the channel's minimum and maximum.
            Assert.Equal(x / 50, double.Parse(rows[0].SubItems[1].Text), 0);   // channel 0 rises by 1 per 50 ms
            Assert.Equal(new[] { "0.00", "99.00" }, new[] { rows[0].SubItems[3].Text, rows[0].SubItems[4].Text });
            // Channel 1 is -k / 10, which at x ms is -x / 500, for example -2 at 1000 ms.
            Assert.Equal(-x / 500, double.Parse(rows[1].SubItems[1].Text), 1); // channel 1 falls below zero

            crossHairs.PerformClick();
            Assert.False(move());
            crossHairs.PerformClick();
            Assert.True(shown());                                     // back before the mouse moves
            Assert.True(move());

            string one = WriteLog("one.gdv");                         // a log of a single sample, at time 0
            // Taking 11 lines keeps the ten header lines and the first sample, at time 0, where
            // channel 0 is 0.
            File.WriteAllLines(one, File.ReadAllLines(one).Take(11));
            Call(form, "OpenFile", one);
            zgc.RestoreScale(Pane);                                   // "Set Scale to Default": time runs past 0
            // The cursor moves to 10 px inside the chart's right edge, a time past the only
            // sample, and the readout must still give channel 0's value of 0.
            c = new System.Drawing.PointF(Pane.Chart.Rect.Right - 10, c.Y);
            Assert.True(move());
            Assert.Equal("0.00", values.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void ChannelSettingsAndGridLinesAreKeptBetweenRuns()
        {
            Show(null);
            ClickTick(3);
            // Channel 3's settings object is changed in place here and must come back with these
            // values after this form is closed and a new one is opened.
            ChannelSettings cs = ChannelSettingsList.ChPropsList[3];
            cs.Colour = System.Drawing.Color.Red;
            cs.Min = 10;
            cs.Max = 50;
            cs.SetGrips(0.2, 0.8);
            ((ToolStripMenuItem)Get(form, "gridLinesToolStripMenuItem")).PerformClick();
            // The settings must survive this close; Dispose resets them only after the test has
            // finished.
            form.Close();

            Show(null);
            cs = ChannelSettingsList.ChPropsList[3];
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), cs.Colour.ToArgb());
            Assert.Equal(new[] { 10, 50, 0.2, 0.8 }, new[] { cs.Min, cs.Max, cs.GripMin, cs.GripMax });
            // The new form must start with channel 3 ticked.
            Assert.True(((bool[])Get(form, "ticked"))[3]);
            Assert.False(Pane.XAxis.MajorGrid.IsVisible);                  // on by default, turned off above
        }
    }
}
