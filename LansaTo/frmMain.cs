/*
 * Runs the log viewer around one shared channel table: the constructor fills ChannelSettingsList
 * with one ChannelSettings per channel, restores them from the application settings and wires the
 * chart's mouse and key handlers. Opening a log reads it into a GraphData, gives channels without
 * a range of their own the log's range, then draws each ticked channel through GraphDrawer. Ticks
 * in the channel list, scale bar drags and ChannelSettingChanged each remove and redraw single
 * curves, while drawer_OnShowValue has Yvalues work out the figures for the values list. The
 * ticked array is what drawing, value display and saving read, and every setting is written back
 * when the form closes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LansaTo.Properties;

namespace LansaTo
{
    /// <summary>
    /// The log viewer: the channel list with its properties on the left, the chart with the
    /// selected channel's scale bar in the middle, and the gear and the values at the cursor on
    /// the right.
    /// </summary>
    public partial class frmMain : Form
    {
        private GraphDrawer drawer;
        private GraphData data;
        private Yvalues yvalues;
        private DataFilePicker picker;
        private string startFile;
        /// <summary>
        /// One flag per channel, indexed by the channel enum value, set from the saved selection in
        /// LoadSettings and from each tick in lstChannels_ItemTick.
        /// </summary>
        private bool[] ticked = new bool[(int)eChannelDashViewType.Max];
        /// <summary>
        /// True only while a drag that began with ZedGraph's zoom button and modifier keys is in
        /// progress.
        /// </summary>
        private bool zooming;
        private Point zoomStart;
        /// <summary>
        /// The frame last drawn, in screen coordinates; Rectangle.Empty means nothing is drawn yet
        /// and nothing needs erasing.
        /// </summary>
        private Rectangle zoomFrame;

        public frmMain(string fileName)
        {
            InitializeComponent();
            // The file is opened later, in frmMain_Shown, once the form is on screen.
            startFile = fileName;

            drawer = new GraphDrawer();
            drawer.SetUpGraph(zedGraph);
            drawer.OnShowValue += drawer_OnShowValue;
            // Lap labels are placed over the visible part of each lap, so they are rebuilt after
            // every zoom.
            drawer.Zoomed += (s, e) => drawer.DrawLapLabels();
            zedGraph.MouseDownEvent += zedGraph_MouseDownEvent;
            zedGraph.MouseMoveEvent += zedGraph_MouseMoveEvent;
            zedGraph.MouseUpEvent += zedGraph_MouseUpEvent;
            // The arrow keys are the chart's (GraphDrawer.HandleKey), not the form's to move the focus.
            zedGraph.PreviewKeyDown += (s, e) => e.IsInputKey |= (e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down);
            yvalues = new Yvalues();

            picker = new DataFilePicker();
            picker.InitialDirectory = Utilities.Utilities.GetSpecialPath(Utilities.Utilities.SpecialFolder.MyDocuments) +
                @"\Zenretia Display 2\Log Files";

            // The list is static and shared, so it is emptied first; refilling it without this
            // would append a second set and break the rule that entry i belongs to channel i.
            ChannelSettingsList.ChPropsList.Clear();
            for (int i = 0; i < (int)eChannelDashViewType.Max; i++)
            {
                // List item i, settings entry i and ItemNumber i all describe the same channel,
                // which every later lookup by list index or ItemNumber depends on.
                lstChannels.Items.Add(((eChannelDashViewType)i).ToString());

                ChannelSettings cs = new ChannelSettings();
                cs.ItemNumber = i;
                cs.Name = lstChannels.Items[i].ToString();
                cs.Colour = lstChannels.GetColour(i);
                // These are defaults; LoadSettings overrides whatever the saved lists hold.
                cs.DecPlaces = 2;
                cs.ChannelSettingChanged += ChannelSettingChanged;
                ChannelSettingsList.ChPropsList.Add(cs);
            }
            // Must come after the loop, because it indexes both ChPropsList and the list items.
            LoadSettings();
        }

        /// <summary>
        /// Each channel setting is kept as one comma-separated list, in channel order.
        /// </summary>
        private void LoadSettings()
        {
            Settings set = Settings.Default;
            // With no saved colours the array is empty, so every channel keeps the colour
            // GetColour gave it.
            Color[] colours = string.IsNullOrEmpty(set.ChColours) ? new Color[0] : lstChannels.ColoursFromString(set.ChColours);
            // An unset setting gives an empty array and the index checks below then leave that
            // channel untouched; a list of 20 values with 32 channels sets only channels 0 to 19.
            string[] min = Split(set.ChRangeMin), max = Split(set.ChRangeMax), filter = Split(set.ChFilter), offset = Split(set.ChOffSet),
                show = Split(set.ChShow), shading = Split(set.ChShading), stepped = Split(set.ChStepped), hideGear = Split(set.ChHideUnknownGear),
                gripMin = Split(set.ChGripMin), gripMax = Split(set.ChGripMax), scaleMin = Split(set.ChScaleMin), scaleMax = Split(set.ChScaleMax);

            for (int i = 0; i < ChannelSettingsList.ChPropsList.Count; i++)
            {
                ChannelSettings cs = ChannelSettingsList.ChPropsList[i];
                if (i < colours.Length) cs.Colour = colours[i];
                if (i < min.Length) cs.Min = Number(min[i]);
                if (i < max.Length) cs.Max = Number(max[i]);
                if (i < filter.Length) cs.Filter = Number(filter[i]);
                if (i < offset.Length) cs.TimeOffset = Number(offset[i]);
                if (i < show.Length) cs.ShowSamples = bool.Parse(show[i]);
                if (i < shading.Length) cs.ShowShading = bool.Parse(shading[i]);
                if (i < stepped.Length) cs.ShowAsStepped = bool.Parse(stepped[i]);
                if (i < hideGear.Length) cs.HideUnknownGear = bool.Parse(hideGear[i]);
                // Grips and scale limits are stored as separate lists but applied in pairs, only
                // when both lists reach this channel.
                if (i < gripMin.Length && i < gripMax.Length) cs.SetGrips(Number(gripMin[i]), Number(gripMax[i]));
                if (i < scaleMin.Length && i < scaleMax.Length) cs.SetScaleMinMax(Number(scaleMin[i]), Number(scaleMax[i]));
            }
            // SelectedChannels holds channel indices; ticked is set directly as well, so it holds
            // the saved selection whether or not checking the item raises lstChannels_ItemTick.
            foreach (string channel in Split(set.SelectedChannels))
            {
                ticked[int.Parse(channel)] = true;
                lstChannels.SetItemChecked(int.Parse(channel), true);
            }
            gridLinesToolStripMenuItem.Checked = set.GridLines;
            // Applies the restored menu state to both axes' major grids.
            ShowGridLines();
            if (!string.IsNullOrEmpty(set.Background))
            {
                // The colour is stored as its ARGB integer in decimal text, as SaveSettings writes
                // it.
                zedGraph.GraphPane.Chart.Fill = new ZedGraph.Fill(Color.FromArgb(int.Parse(set.Background)));
            }
        }

        private void SaveSettings()
        {
            Settings set = Settings.Default;
            set.ChColours = lstChannels.ColoursToString();
            set.ChRangeMin = Join(cs => cs.Min);
            set.ChRangeMax = Join(cs => cs.Max);
            set.ChFilter = Join(cs => cs.Filter);
            set.ChOffSet = Join(cs => cs.TimeOffset);
            set.ChShow = Join(cs => cs.ShowSamples);
            set.ChShading = Join(cs => cs.ShowShading);
            set.ChStepped = Join(cs => cs.ShowAsStepped);
            set.ChHideUnknownGear = Join(cs => cs.HideUnknownGear);
            set.ChGripMin = Join(cs => cs.GripMin);
            set.ChGripMax = Join(cs => cs.GripMax);
            set.ChScaleMin = Join(cs => cs.ScaleMin);
            set.ChScaleMax = Join(cs => cs.ScaleMax);
            // Saves the indices of ticked channels, e.g. channels 0, 3 and 7 ticked give "0,3,7",
            // which LoadSettings parses back.
            set.SelectedChannels = string.Join(",", Enumerable.Range(0, ticked.Length).Where(i => ticked[i]));
            set.GridLines = gridLinesToolStripMenuItem.Checked;
            if (zedGraph.GraphPane.Chart.Fill.Type == ZedGraph.FillType.Solid)     // chosen by the user
            {
                // Any other fill type leaves the previously saved background unchanged.
                set.Background = zedGraph.GraphPane.Chart.Fill.Color.ToArgb().ToString();
            }
            set.Save();
        }

        private static string[] Split(string list)
        {
            // Guards the empty case, where string.Split would return one empty item that the
            // parsers would reject.
            return string.IsNullOrEmpty(list) ? new string[0] : list.Split(',');
        }

        private static double Number(string text)
        {
            // Invariant culture means a saved "1.5" reads the same under a locale that uses a
            // decimal comma, and keeps commas free to separate the list.
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Join(Func<ChannelSettings, object> value)
        {
            // Formats each channel's value in list order with the invariant culture, so booleans
            // come out as True or False for bool.Parse and numbers use a dot rather than a comma
            // that would split the list.
            return string.Join(",", ChannelSettingsList.ChPropsList.Select(cs => Convert.ToString(value(cs), CultureInfo.InvariantCulture)));
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Opening here, not in the constructor, means the chart and status bar are already
            // visible when the file loads or fails.
            if (!string.IsNullOrEmpty(startFile))
            {
                OpenFile(startFile);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (picker.ShowDialog() == DialogResult.OK)
            {
                // The next dialog starts in the folder of the file just chosen.
                picker.InitialDirectory = Path.GetDirectoryName(picker.FileName);
                OpenFile(picker.FileName);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void zoomOutAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drawer.ZoomOutAll();
        }

        private void crossHairsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drawer.CrossHairs = crossHairsToolStripMenuItem.Checked;
            zedGraph.Invalidate();
        }

        private void gridLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGridLines();
        }

        private void ShowGridLines()
        {
            zedGraph.GraphPane.XAxis.MajorGrid.IsVisible = gridLinesToolStripMenuItem.Checked;
            zedGraph.GraphPane.YAxis.MajorGrid.IsVisible = gridLinesToolStripMenuItem.Checked;
            zedGraph.Invalidate();
        }

        private void backgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the chart's current fill colour.
            colorDialog1.Color = zedGraph.GraphPane.Chart.Fill.Color;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // A Fill built from one colour is solid, which is what SaveSettings checks before
                // saving the background.
                zedGraph.GraphPane.Chart.Fill = new ZedGraph.Fill(colorDialog1.Color);
                zedGraph.Invalidate();
            }
        }

        /// <summary>
        /// ZedGraph 5.2.1 draws its drag-zoom frame with Windows GDI calls that Mono lacks, so the
        /// form draws the frame itself and leaves the zoom on release to ZedGraph.
        /// </summary>
        private bool zedGraph_MouseDownEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
        {
            // Returning false lets ZedGraph start its own zoom; this handler only notes whether a
            // frame should be drawn.
            zooming = (e.Button == zedGraph.ZoomButtons && Control.ModifierKeys == zedGraph.ZoomModifierKeys);
            zoomStart = e.Location;
            zoomFrame = Rectangle.Empty;
            return false;
        }

        private bool zedGraph_MouseMoveEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
        {
            if (zooming)
            {
                if (!zoomFrame.IsEmpty)
                {
                    // DrawReversibleFrame inverts the screen, so drawing the previous frame again
                    // erases it before the new one is drawn.
                    ControlPaint.DrawReversibleFrame(zoomFrame, zedGraph.BackColor, FrameStyle.Dashed);
                }
                // The corners are ordered so that dragging left or upwards still gives a positive
                // width and height, then converted to screen coordinates, which
                // DrawReversibleFrame uses.
                zoomFrame = zedGraph.RectangleToScreen(Rectangle.FromLTRB(Math.Min(zoomStart.X, e.X), Math.Min(zoomStart.Y, e.Y),
                    Math.Max(zoomStart.X, e.X), Math.Max(zoomStart.Y, e.Y)));
                ControlPaint.DrawReversibleFrame(zoomFrame, zedGraph.BackColor, FrameStyle.Dashed);
            }
            // Returning true during a frame drag marks the move as handled, so ZedGraph does not
            // draw its own frame.
            return zooming;
        }

        private bool zedGraph_MouseUpEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
        {
            if (zooming && !zoomFrame.IsEmpty)
            {
                // Erases the last frame; returning false below leaves the zoom on release to
                // ZedGraph.
                ControlPaint.DrawReversibleFrame(zoomFrame, zedGraph.BackColor, FrameStyle.Dashed);
            }
            zooming = false;
            return false;
        }

        /// <summary>
        /// Reads a log and draws its ticked channels over the whole time line. A file without one
        /// good data line is reported in the status bar and leaves the chart as it was.
        /// </summary>
        private bool OpenFile(string fileName)
        {
            GraphData newData = new GraphData();
            // A failed read or a log whose data lines all failed to parse leaves the current data
            // and chart as they were.
            if (!newData.GReadFile(fileName) || newData.InputData.Count == 0)
            {
                lblStatus.Text = Path.GetFileName(fileName) + ": no valid data lines, nothing to show";
                return false;
            }

            // Marks, curves and zoom history of the previous log are cleared before its data is
            // replaced, so nothing from it survives.
            drawer.RemoveMarks();
            zedGraph.GraphPane.CurveList.Clear();
            zedGraph.GraphPane.ZoomStack.Clear();
            data = newData;
            yvalues.SetUp(data);
            // Gear hiding follows the gear channel's own setting and is applied before any curve
            // is built from the values.
            data.HideUnknownGear = ChannelSettingsList.ChPropsList[(int)eChannelDashViewType.GearNumber].HideUnknownGear;

            for (int i = 0; i < (int)eChannelDashViewType.Max; i++)
            {
                // A channel without a range of its own gets the range of this log, kept within what
                // ChannelProperties' Min (from 0) and Max (up to 15000) can show.
                ChannelSettings cs = ChannelSettingsList.ChPropsList[i];
                if (cs.Min == cs.Max)
                {
                    // Example: a log ranging from -5 to 120 gives Min 0 and Max 120; a flat
                    // channel at 7 gives Min 7 and Max 8, so Min never equals Max; values of 20000
                    // give 14999 and 15000.
                    cs.Min = Math.Min(Math.Max(data.MinDataValues[i], 0), 14999);
                    cs.Max = Math.Min(Math.Max(data.MaxDataValues[i], cs.Min + 1), 15000);
                }
            }

            // Starts from an axis for no channel, with scale maximum 1 and minimum 0 in NewYAxis'
            // order, before the ticked curves are added.
            drawer.NewYAxis(zedGraph, "", eChannelDashViewType.Unassigned, 1, 0, data);
            drawer.AddLapLabels(data);
            for (int i = 0; i < ticked.Length; i++)
            {
                if (ticked[i])
                {
                    DrawChannel(i);
                }
            }
            // Shows the whole time line of the new log.
            drawer.ZoomOutAll();

            Text = "LansaTo - " + Path.GetFileName(fileName);
            lblStatus.Text = data.Date + " " + data.Time + "   " + data.Car + "   " + data.TheEvent;
            return true;
        }

        /// <summary>
        /// Adds the channel's curve, stepped or not, and makes its scale the one on the Y axis.
        /// </summary>
        private void DrawChannel(int index)
        {
            ChannelSettings cs = ChannelSettingsList.ChPropsList[index];
            if (cs.ShowAsStepped)
            {
                // Stepped or smooth, each curve is added with its channel's settings.
                drawer.AddSquareLine(zedGraph, cs.Name, data, cs, true);
            }
            else
            {
                drawer.AddCurve(zedGraph, cs.Name, data, cs, true);
            }
            zedGraph.Invalidate();
        }

        private void lstChannels_ItemTick(object sender, ItemCheckEventArgs e)
        {
            // The new state is read from e.NewValue, not from the list.
            ticked[e.Index] = (e.NewValue == CheckState.Checked);
            // Before a log is loaded only the flag is kept; OpenFile later draws every ticked
            // channel.
            if (data != null)
            {
                if (ticked[e.Index])
                {
                    DrawChannel(e.Index);
                }
                else
                {
                    drawer.RemoveCurve(zedGraph, (eChannelDashViewType)e.Index);
                }
            }
        }

        private void lstChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected.
            if (lstChannels.SelectedIndex < 0)
            {
                return;
            }
            ChannelSettings cs = ChannelSettingsList.ChPropsList[lstChannels.SelectedIndex];
            // The properties panel and the scale bar follow the selection even for an unticked
            // channel; the Y axis switches only when that channel is drawn.
            channelProperties.ChSetting = cs;
            ShowScaleBar(cs);
            if (data != null && ticked[cs.ItemNumber])
            {
                drawer.NewYAxis(zedGraph, cs.Name, (eChannelDashViewType)cs.ItemNumber, cs.ScaleMax, cs.ScaleMin, data);
                zedGraph.Invalidate();
            }
        }

        private void ShowScaleBar(ChannelSettings cs)
        {
            scaleBar.RangeMin = cs.Min;
            scaleBar.RangeMax = cs.Max;
            scaleBar.GripMin = cs.GripMin;
            scaleBar.GripMax = cs.GripMax;
        }

        private void scaleBar_ValueChanged(object sender, EventArgs e)
        {
            if (lstChannels.SelectedIndex >= 0)
            {
                ChannelSettings cs = ChannelSettingsList.ChPropsList[lstChannels.SelectedIndex];
                // Dragging the scale bar writes its grips and scale limits back into the selected
                // channel's settings.
                cs.SetGrips(scaleBar.GripMin, scaleBar.GripMax);
                cs.SetScaleMinMax(scaleBar.ScaleMin, scaleBar.ScaleMax);
            }
        }

        /// <summary>
        /// Any change to a channel's settings redraws its curve with them.
        /// </summary>
        private void ChannelSettingChanged(object sender, EventArgs e)
        {
            ChannelSettings cs = sender as ChannelSettings;
            lstChannels.SetColour(cs.ItemNumber, cs.Colour);
            if (lstChannels.SelectedIndex == cs.ItemNumber)
            {
                // The scale bar shows only the selected channel, so it is refreshed just when that
                // channel changed.
                ShowScaleBar(cs);
            }
            if (data != null)
            {
                if (cs.ItemNumber == (int)eChannelDashViewType.GearNumber)
                {
                    // Gear values are hidden or restored before the redraw below, so the curve
                    // uses the updated values.
                    data.HideUnknownGear = cs.HideUnknownGear;
                }
                if (ticked[cs.ItemNumber])
                {
                    // Removing and adding the curve again rebuilds it with every current setting
                    // of the channel.
                    drawer.RemoveCurve(zedGraph, (eChannelDashViewType)cs.ItemNumber);
                    DrawChannel(cs.ItemNumber);
                }
            }
        }

        /// <summary>
        /// Shows the gear and, for each ticked channel, its value at the cursor (or at the marker),
        /// its value at the delta cursor and its minimum and maximum in the visible window; the
        /// status bar gives the time from the marker to the delta cursor.
        /// </summary>
        private void drawer_OnShowValue(object sender, double time, int index1, int index2)
        {
            if (data == null)
            {
                return;
            }
            // index1 and index2 are sample indices passed by GraphDrawer along with the time.
            yvalues.FindYValues(time, data, index1, index2);
            if (!yvalues.IsValid)
            {
                return;
            }
            gear.Value = yvalues.GearNumber.ToString();
            // Values at the cursor are copied now, because looking up the delta cursor below
            // refills yvalues.
            double[] values = Enumerable.Range(0, ticked.Length).Select(i => yvalues.GetValue(i)).ToArray();

            double markerTime, deltaTime, y;
            // The delta cursor and marker are looked up against the first ticked channel.
            bool hasDelta = drawer.GetDelta((eChannelDashViewType)Array.IndexOf(ticked, true), out deltaTime, out y);
            if (hasDelta)
            {
                // Takes the first sample at or after the delta time, 0 when there is none; a delta
                // between samples 9 and 10 gives next 10, so samples 9 and 10 bracket it.
                int next = Math.Max(0, data.InputData.FindIndex(d => d.TimeStamp >= deltaTime));
                yvalues.FindYValues(deltaTime, data, Math.Max(0, next - 1), next);
                if (drawer.GetMarker((eChannelDashViewType)Array.IndexOf(ticked, true), out markerTime, out y))
                {
                    // Timestamps are divided by 1000 to show seconds.
                    lblStatus.Text = string.Format("Marker {0:0.000} s, delta cursor {1:0.000} s: {2:0.000} s apart",
                        markerTime / 1000, deltaTime / 1000, (deltaTime - markerTime) / 1000);
                }
            }

            double xmin, xmax;
            drawer.VisibleRange(out xmin, out xmax);
            // Minimum and maximum cover only the visible x range.
            yvalues.FindMinMaxYValues(data, xmin, xmax);

            lstValues.BeginUpdate();
            lstValues.Items.Clear();
            for (int i = 0; i < ticked.Length; i++)
            {
                if (ticked[i])
                {
                    ChannelSettings cs = ChannelSettingsList.ChPropsList[i];
                    // DecPlaces 2 gives the format "F2", e.g. 3.14159 shown as 3.14.
                    string format = "F" + cs.DecPlaces;
                    ListViewItem item = lstValues.Items.Add(cs.Name);
                    item.ForeColor = cs.Colour;
                    item.SubItems.Add(values[i].ToString(format));
                    // With a delta cursor, yvalues now holds the delta cursor's values, not the
                    // cursor's.
                    item.SubItems.Add(hasDelta ? yvalues.GetValue(i).ToString(format) : "");
                    item.SubItems.Add(yvalues.Values[i].Min.ToString(format));
                    item.SubItems.Add(yvalues.Values[i].Max.ToString(format));
                }
            }
            lstValues.EndUpdate();
        }
    }
}
