/*
 * Runs a modal editor for a channel's scale curve, a short list of points that map an input (raw
 * ADC counts 0 to 1023, or millivolts 0 to 5000 shown as volts) to a scaled value. Show loads the
 * caller's points into the chart, converting counts to millivolts unless Settings.ShowRawADC is
 * set, and mirrors them in the ObjectListView. Only when the dialog ends with OK does it convert
 * them back into Value. Chart and list stay in step: the list is rebuilt from chart.ScaledValues
 * after each change, and selection is synced both ways. Changing the min or max value clips the
 * curve to the new range, and the channel's live reading is shown and can be copied into the
 * selected point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace Zenretia.Config
{
    public partial class ScaleCurveForm : Form
    {
        /// <summary>
        /// Channel whose live Raw reading is displayed and sampled; set by Show, which subscribes
        /// to its DataChanged only while the dialog is open.
        /// </summary>
        protected ChannelDefinition chan;
        /// <summary>
        /// Win32 hit-test code for the title bar, compared with WParam in WndProc.
        /// </summary>
        const int HTCAPTION = 0x0002;
        const int WM_NCLBUTTONDBLCLK = 0xA3;

        protected string title;

        /// <summary>
        /// Curve returned through Value, in the caller's units (ADC counts on X); Show replaces it
        /// only on OK.
        /// </summary>
        protected PointF[] curvePoints;

        /// <summary>
        /// Last accepted scale bounds. ResetPoints and Invert use them, and the up-downs are
        /// restored to them when min is not below max.
        /// </summary>
        protected float minValue;
        protected float maxValue;

        public PointF[] Value
        {
            get
            {
                return curvePoints;
            }

            set
            {
                curvePoints = value;
            }
        }

        public Control WinControl { get { return this; } }

        /// <summary>
        /// Swallows a double-click on the caption so the title bar cannot maximize or restore the
        /// fixed-size dialog; every other message goes to the base form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCLBUTTONDBLCLK)
            {
                if ((int)m.WParam == HTCAPTION)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The up-down set here allows -3 to 3, so values outside that range throw. The min and max
        /// boxes get the count clamped at 0 because NumericUpDown.DecimalPlaces rejects negatives.
        /// </summary>
        public int DecimalPlaces
        {
            get { return (int)udDecimalPlaces.Value; }
            set
            {
                udMinValue.DecimalPlaces = Math.Max(0, value);
                udMaxValue.DecimalPlaces = Math.Max(0, value);
                udDecimalPlaces.Value = value;
            }
        }

        /// <summary>
        /// Sets both the visible up-down and the minValue field, so ResetPoints and the range check
        /// see the same bound.
        /// </summary>
        public float MinValue
        {
            get { return (float)udMinValue.Value; }
            set
            {
                udMinValue.Value = (decimal)value;
                this.minValue = value;
            }
        }

        public float MaxValue
        {
            get { return (float)udMaxValue.Value; }
            set
            {
                udMaxValue.Value = (decimal)value;
                this.maxValue = value;
            }
        }

        /// <summary>
        /// NumericUpDown defaults to 0 to 100, so the bound boxes are widened to the full decimal
        /// range to accept any scale, including negatives.
        /// </summary>
        public ScaleCurveForm()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            this.udMinValue.Minimum = Decimal.MinValue;
            this.udMinValue.Maximum = decimal.MaxValue;
            this.udMaxValue.Minimum = Decimal.MinValue;
            this.udMaxValue.Maximum = decimal.MaxValue;
        }

        /// <summary>
        /// Shows the editor modally. It returns the dialog result, or Cancel if any step throws,
        /// and Value is updated only on OK.
        /// </summary>
        public DialogResult Show(ChannelDefinition ch, string tit, PointF[] v)
        {
            try
            {
                this.chan = ch;
                this.Text = tit;
                this.ShowChannelValue();
                // Removing before adding keeps one subscription even when the same form is shown
                // again for the same channel.
                this.chan.DataChanged -= new EventHandler(chan_DataChanged);
                this.chan.DataChanged += new EventHandler(chan_DataChanged);

                // The bound handlers are detached while the chart is configured and points are
                // loaded, so setup does not trigger clipping; they are reattached just before
                // ShowDialog.
                this.udDecimalPlaces.ValueChanged -= new EventHandler(udMinValue_ValueChanged);
                this.udMaxValue.ValueChanged -= new EventHandler(udMinValue_ValueChanged);
                this.udMinValue.ValueChanged -= new EventHandler(udMinValue_ValueChanged);

                // DECIDE CHART SCALE SETTINGS
                chart.ChartMargin = 100;
                chart.CircleDiameter = 12;
                chart.TickLength = 3;
                if (Settings.ShowRawADC)
                {
                    chart.XTickDecimalPlaces = 0;
                    chart.XStart = 0;
                    chart.XEnd = 1023;
                    chart.XInterval = 100;
                    chart.ScaleFactorX = 1;
                    chart.UnitsX = 1;
                    chart.XLabel = "ADC Counts";
                    chart.XUnitsLabel = "";
                }
                else 
                {
                    // Voltage mode keeps X in millivolts 0 to 5000; ScaleFactorX and UnitsX let
                    // the chart label ticks in volts.
                    chart.XTickDecimalPlaces = 1;
                    chart.XStart = 0;
                    chart.XEnd = 5000;
                    chart.XInterval = 500;
                    chart.ScaleFactorX = 10;
                    chart.UnitsX = 1000;
                    chart.XLabel = "Voltage";
                    chart.XUnitsLabel = "v";
                }
                chart.MaxNumPoints = ScaleCurve.NUM_SCALE_POINTS;
                SetYScale();
                chart.YLabel = "Value";

                // A non-negative decimal-places setting formats Y with that many fixed decimals (3
                // gives 12.500); a negative one falls back to the default float text.
                colScaled.AspectGetter = delegate(object rowObject)
                {
                    PointF p = (PointF)rowObject;
                    if (DecimalPlaces >= 0)
                    {
                        return p.Y.ToString("F" + (int)this.udDecimalPlaces.Value);
                    }
                    else
                    {
                        return p.Y.ToString();
                    }
                };

                colX.AspectGetter = delegate(object rowObject)
                {
                    PointF p = (PointF)rowObject;
                    if (Settings.ShowRawADC)
                    {
                        return p.X;
                    }
                    else
                    {
                        // Millivolts are shown as volts with three decimals, so 2502 is displayed
                        // as 2.502.
                        float v2 = p.X;
                        v2 /= 1000;
                        return v2.ToString("F3");
                    }
                };

                // With no curve supplied, the chart starts as the two-point linear line from
                // ResetPoints.
                if (v == null)
                {
                    ResetPoints();
                }
                else
                {
                    PointF[] scaled = new PointF[v.Length];
                    for (int i = 0; i < v.Length; i++)
                    {
                        scaled[i].Y = v[i].Y;
                        if (Settings.ShowRawADC)
                            scaled[i].X = v[i].X;
                        else
                            scaled[i].X = (float)Math.Round((v[i].X * 5000 / 1023.0));

                    }
                    chart.SetScaledValues(scaled);
                }
                chart.SelectedIndex = 0;

                lstPoints.ClearObjects();
                lstPoints.AddObjects(chart.ScaledValues);
                lstPoints.RefreshObjects(chart.ScaledValues);

                // Only the two top-level panels are in this.Controls, so disabling them disables
                // everything inside; timer1 enables them again once the dialog has been up for its
                // interval.
                foreach (Control ctrl in this.Controls)
                {
                    ctrl.Enabled = false;
                }
                timer1.Enabled = true;

                this.udDecimalPlaces.ValueChanged += new EventHandler(udMinValue_ValueChanged);
                this.udMaxValue.ValueChanged += new EventHandler(udMinValue_ValueChanged);
                this.udMinValue.ValueChanged += new EventHandler(udMinValue_ValueChanged);

                DialogResult dr = ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // Only OK replaces curvePoints, so Cancel keeps the previous Value. The millivolt
                    // to count mapping reverses the load step: 2502 * 1023 / 5000 = 511.9, which
                    // becomes 512.
                    curvePoints = new PointF[chart.ScaledValues.Length];
                    for (int i = 0; i < chart.ScaledValues.Length; i++)
                    {
                        curvePoints[i].Y = chart.ScaledValues[i].Y;
                        if (Settings.ShowRawADC)
                            curvePoints[i].X = chart.ScaledValues[i].X;
                        else
                            curvePoints[i].X = (float)(int)Math.Round((chart.ScaledValues[i].X * 1023.0 / 5000.0));
                    }
                }
                // Unsubscribed before returning, so readings that arrive after the dialog closes
                // do not touch its label.
                this.chan.DataChanged -= new EventHandler(chan_DataChanged);
                return dr;
            }
            catch (Exception)
            {
                MessageBox.Show("Property Error - " + this.title);
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// DataChanged may be raised off the UI thread, so the call is re-posted with BeginInvoke
        /// before the label is touched.
        /// </summary>
        private void chan_DataChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler<EventArgs> eh = new EventHandler<EventArgs>(chan_DataChanged);
                this.BeginInvoke(eh, new object[] { sender, e });
                return;
            }
            ShowChannelValue();
        }

        private void ShowChannelValue()
        {
            if (Settings.ShowRawADC)
            {
                lblLive.Text = string.Format("Live Value: {0}", chan.Raw);
            }
            else
            {
                // Counts become volts for display: a Raw of 512 reads as 512 * 5.0 / 1023 =
                // 2.502v.
                lblLive.Text = string.Format("Live Value: {0:f3}v", chan.Raw * 5.0 / 1023);
            }
        }

        /// <summary>
        /// Sets the y scale so that we can see the bottom and top limits.
        /// </summary>
        private void SetYScale()
        {
            // NiceScale turns the current bounds into rounded axis limits and spacing; the decimal
            // values are read from the up-downs, not from the minValue and maxValue fields.
            NiceScale nice = new NiceScale((double)udMinValue.Value, (double)udMaxValue.Value);
            chart.YTickDecimalPlaces = (int)udDecimalPlaces.Value;
            chart.YStart = (float)nice.NiceMin;
            chart.YEnd = (float)nice.NiceMax;
            chart.YInterval = (float)nice.TickSpacing;
            chart.ScaleFactorY = 1;
            chart.Invalidate();
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            ResetPoints();
        }

        /// <summary>
        /// Replaces the curve with two points, from (0, minValue) to full scale (1023 counts or
        /// 5000 mV) at maxValue, and rebuilds the list from what the chart holds.
        /// </summary>
        private void ResetPoints()
        {
            PointF[] resetPoints = new PointF[2];
            if (Settings.ShowRawADC)
            {
                resetPoints[0].X = 0;
                resetPoints[0].Y = this.minValue;
                resetPoints[1].X = 1023;
                resetPoints[1].Y = this.maxValue;
            }
            else
            {
                resetPoints[0].X = 0;
                resetPoints[0].Y = this.minValue;
                resetPoints[1].X = 5000;
                resetPoints[1].Y = this.maxValue;
            }
            chart.SetScaledValues(resetPoints);
            lstPoints.ClearObjects();
            lstPoints.AddObjects(chart.ScaledValues);
        }

        /// <summary>
        /// Fires once: it re-enables the controls, stops itself and gives the chart focus.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Enabled = true;
            }
            timer1.Enabled = false;
            chart.Focus();
        }

        /// <summary>
        /// The list is rebuilt on each chart change because points are PointF values; a list row
        /// cannot see edits made to the chart's copy.
        /// </summary>
        private void chart_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            lstPoints.ClearObjects();
            lstPoints.AddObjects(chart.ScaledValues);
            lstPoints.RefreshObjects(chart.ScaledValues);
            if (e.DataPointIndex >= 0 && e.DataPointIndex < chart.ScaledValues.Length)
            {
                lstPoints.SelectedIndex = e.DataPointIndex;
            }
        }

        /// <summary>
        /// Edits to either column go through the chart. A parse or other failure cancels the edit
        /// and leaves the curve unchanged.
        /// </summary>
        private void lstPoints_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            try
            {
                if (e.Column == this.colX)
                {
                    int newValue;
                    if (Settings.ShowRawADC)
                    {
                        newValue = (int)(decimal.Parse(e.NewValue.ToString()));
                    }
                    else
                    {
                        // Typed volts become whole millivolts, truncated by the int cast, so 2.5
                        // becomes 2500 and 2.5004 becomes 2500.
                        newValue = (int)(decimal.Parse(e.NewValue.ToString()) * 1000);
                    }
                    int i = this.lstPoints.IndexOf(e.RowObject);
                    float minimum = 0;
                    float maximum = Settings.ShowRawADC ? 1023 : 5000;
                    List<PointF> tempList = new List<PointF>();
                    tempList.AddRange(chart.ScaledValues);
                    // The new X is clamped to the axis range and keeps the point's Y; re-sorting
                    // then keeps the curve in ascending X even when the point is moved past a
                    // neighbour.
                    tempList[i] = new PointF(Math.Min(maximum, Math.Max(minimum, newValue)), tempList[i].Y);
                    PointF newSelectedPoint = tempList[i];
                    tempList.Sort(delegate(PointF a, PointF b)
                    {
                        return a.X.CompareTo(b.X);
                    });

                    lstPoints.SetObjects(tempList);
                    this.lstPoints.SelectedObject = newSelectedPoint;
                    chart.SetScaledValues(tempList.ToArray());
                    // The point's new index is found by value after the sort, so the moved point
                    // stays selected in both the chart and the list.
                    chart.SelectedIndex = tempList.IndexOf(newSelectedPoint);
                    return;
                }

                if (e.Column == this.colScaled)
                {
                    decimal newValue = decimal.Parse(e.NewValue.ToString());
                    // The new value is clamped to the current bounds and rounded to the decimal
                    // places, so 123.4567 with a max of 100 becomes 100.
                    newValue = Math.Min(udMaxValue.Value, Math.Max(udMinValue.Value, newValue));
                    // PointF is a value type, so editPoint is a copy. The new Y reaches the curve
                    // through chart.SetScaledValue, with the chart's selected index set to this
                    // row just before.
                    PointF editPoint = (PointF)e.RowObject;
                    editPoint.Y = (float)Math.Round(newValue, (int)this.udDecimalPlaces.Value);

                    int i = this.lstPoints.IndexOf(e.RowObject);
                    chart.SelectedIndex = i;
                    chart.SetScaledValue(editPoint);
                    this.lstPoints.RefreshObject(e.RowObject);
                    return;
                }
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shared by all three up-downs. It first keeps the box and axis precision non-negative,
        /// then either rejects the new bounds or clips the curve to them and rescales the Y axis.
        /// </summary>
        private void udMinValue_ValueChanged(object sender, EventArgs e)
        {
            // use 0 when decimal places is negative
            udMinValue.DecimalPlaces = (int)Math.Max(0, this.udDecimalPlaces.Value);
            udMaxValue.DecimalPlaces = (int)Math.Max(0, this.udDecimalPlaces.Value);
            chart.YTickDecimalPlaces = (int)Math.Max(0, this.udDecimalPlaces.Value);
            

            // A minimum at or above the maximum is undone by restoring the last accepted bounds;
            // those assignments raise ValueChanged again.
            if (udMinValue.Value >= udMaxValue.Value)
            {
                udMinValue.Value = (decimal)minValue;
                udMaxValue.Value = (decimal)maxValue;
                return;
            }

            minValue = (float)udMinValue.Value;
            maxValue = (float)udMaxValue.Value;

            // do a pass filtering off min
            List<PointF> validPoints = new List<PointF>();
            PointF p1, p2;
            
            List<PointF> points = new List<PointF>();
            points.AddRange(chart.ScaledValues);

            // Each segment adds its start point if that point is in range, plus any point where it
            // crosses the bound. The last point is checked separately afterwards, because no
            // segment starts at it.
            for (int i = 0; i < points.Count - 1; i++)
            {
                p1 = points[i];
                p2 = points[i + 1];
                CheckMinValue(p1, p2, validPoints);
            }
            p2 = points[points.Count-1];
            if (p2.Y >= minValue)
            {
                validPoints.Add(p2);
            }

            // Fewer than two surviving points cannot form a curve, so the curve falls back to the
            // linear reset line.
            if (validPoints.Count < 2)
            {
                ResetPoints();
            }
            else
            {
                points.Clear();
                points.AddRange(validPoints);
                validPoints.Clear();

                // do a pass filtering off max
                for (int i = 0; i < points.Count - 1; i++)
                {
                    p1 = points[i];
                    p2 = points[i + 1];
                    CheckMaxValue(p1, p2, validPoints);
                }
                p2 = points[points.Count-1];
                if (p2.Y <= maxValue)
                {
                    validPoints.Add(p2);
                }
            }

            if (validPoints.Count < 2)
            {
                ResetPoints();
            }
            else
            {
                chart.SetScaledValues(validPoints.ToArray());
                lstPoints.ClearObjects();
                lstPoints.AddObjects(chart.ScaledValues);
                lstPoints.RefreshObjects(chart.ScaledValues);
            }

            SetYScale();
        }

        /// <summary>
        /// Keeps the part of segment p1 to p2 that lies at or above minValue, using linear
        /// interpolation. With (0,0) to (5000,100) and a minimum of 20, m = 0.02 and the crossing
        /// is at (1000,20). If both ends are below the minimum, nothing is added.
        /// </summary>
        private void CheckMinValue(PointF p1, PointF p2, List<PointF> validPoints)
        {
            if (p1.Y >= minValue && p2.Y >= minValue)
            {
                // both points are OK
                validPoints.Add(p1);
                return;
            }

            // part of the curve between p1 and p2 is valid
            if (p1.Y < minValue && p2.Y >= minValue)
            {
                float m = (p2.Y - p1.Y) / (p2.X - p1.X);
                float deltaY = minValue - p1.Y;
                float relativeX = deltaY / m;
                float x = p1.X + relativeX;
                PointF p3 = new PointF(x, minValue);
                validPoints.Add(p3);
                return;
            }

            // part of the curve between p1 and p2 is valid
            if (p1.Y >= minValue && p2.Y < minValue)
            {
                validPoints.Add(p1);
                float m = (p2.Y - p1.Y) / (p2.X - p1.X);
                float deltaY = minValue - p1.Y;
                float relativeX = deltaY / m;
                float x = p1.X + relativeX;
                PointF p3 = new PointF(x, minValue);
                validPoints.Add(p3);
                return;
            }
        }

        /// <summary>
        /// Mirrors CheckMinValue for the upper bound. When p1 is above the maximum, only the
        /// crossing point is added, and p2 is left to the next segment or to the final check.
        /// </summary>
        private void CheckMaxValue(PointF p1, PointF p2, List<PointF> validPoints)
        {
            if (p1.Y <= maxValue && p2.Y <= maxValue)
            {
                // both points are OK
                validPoints.Add(p1);
                return;
            }

            // part of the curve between p1 and p2 is valid
            if (p1.Y <= maxValue && p2.Y > maxValue)
            {
                validPoints.Add(p1);
                float m = (p2.Y - p1.Y) / (p2.X - p1.X);
                float deltaY = maxValue - p1.Y;
                float relativeX = deltaY / m;
                float x = p1.X + relativeX;
                PointF p3 = new PointF(x, maxValue);
                validPoints.Add(p3);
                return;
            }

            // part of the curve between p1 and p2 is valid
            if (p1.Y > maxValue && p2.Y <= maxValue)
            {
                float m = (p2.Y - p1.Y) / (p2.X - p1.X);
                float deltaY = maxValue - p1.Y;
                float relativeX = deltaY / m;
                float x = p1.X + relativeX;
                PointF p3 = new PointF(x, maxValue);
                validPoints.Add(p3);
                return;
            }
        }

        /// <summary>
        /// Reflects each Y about the middle of the range: y becomes minValue + maxValue - y, so
        /// with bounds 0 and 100 a value of 30 becomes 70. X values are unchanged.
        /// </summary>
        private void btnInvert_Click(object sender, EventArgs e)
        {
            // A cell still being edited is committed first, so its value is inverted too.
            lstPoints.FinishCellEdit();

            List<PointF> newPoints = new List<PointF>();
            foreach (PointF p in chart.ScaledValues)
            {
                PointF newPoint = new PointF(p.X, maxValue-(p.Y - minValue));
                newPoints.Add(newPoint);
            }

            lstPoints.ClearObjects();
            lstPoints.AddObjects(newPoints);
            lstPoints.RefreshObjects(chart.ScaledValues);
            chart.SetScaledValues(newPoints.ToArray());
        }

        /// <summary>
        /// The handler runs before ShowDialog returns, so a pending cell edit reaches the chart
        /// before Show copies the points back.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            lstPoints.FinishCellEdit();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            lstPoints.FinishCellEdit();
        }

        /// <summary>
        /// This event is handled so that the cell edit box is valid for the points before changing scale.
        /// </summary>
        private void udMinValue_Enter(object sender, EventArgs e)
        {
            lstPoints.FinishCellEdit();
        }

        /// <summary>
        /// Selects the matching chart point when a row's edit begins; the scaled-column commit
        /// relies on this selection.
        /// </summary>
        private void lstPoints_CellEditStarting(object sender, CellEditEventArgs e)
        {
            chart.SelectedIndex = e.ListViewItem.Index;
        }

        private void chart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex can be -1 (no selection), so the list is synced only for an index
            // within the curve.
            if (chart.SelectedIndex >= 0 && chart.SelectedIndex < chart.ScaledValues.Length)
            {
                lstPoints.SelectedIndex = chart.SelectedIndex;
            }
        }

        /// <summary>
        /// Gets the position from the current channel input to this point.
        /// </summary>
        private void btnSample_Click(object sender, EventArgs e)
        {
            // Works only when a list row is selected; the row index matches the chart index
            // because both hold the same sorted points.
            int i = this.lstPoints.SelectedIndex;
            if (i < 0 || i >= chart.ScaledValues.Length)
            {
                return;
            }
            float minimum = 0;
            float maximum;
            float newValue;
            if (Settings.ShowRawADC)
            {
                maximum = 1023;
                newValue = chan.Raw;
            }
            else
            {
                maximum = 5000;
                // The live count is converted to millivolts without rounding, so a reading of 512
                // gives about 2502.44.
                newValue = chan.Raw * 5000.0f / 1023.0f;
            }

            List<PointF> tempList = new List<PointF>();
            tempList.AddRange(chart.ScaledValues);
            // Same path as typing a new X: clamp, keep Y, re-sort by X and reselect the moved
            // point.
            tempList[i] = new PointF(Math.Min(maximum, Math.Max(minimum, newValue)), tempList[i].Y);
            PointF newSelectedPoint = tempList[i];
            tempList.Sort(delegate(PointF a, PointF b)
            {
                return a.X.CompareTo(b.X);
            });

            lstPoints.SetObjects(tempList);
            this.lstPoints.SelectedObject = newSelectedPoint;
            chart.SetScaledValues(tempList.ToArray());
            chart.SelectedIndex = tempList.IndexOf(newSelectedPoint);
        }
    }
}
