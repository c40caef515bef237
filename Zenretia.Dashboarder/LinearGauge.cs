using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
    public class LinearGauge : GaugeBase
    {
        // number of segments in the linear meter
        protected const int NUM_LINEAR_GAUGE_SEGMENTS = 40;
        protected int margin = 2;
        #region seized module code

        // 
        // routine to remap a value from one range to another
        // USAGE: map(value, frommin, frommax, tomin, tomax)  
        // maps a value from values in the range [in_min, in_max] to [out_min, out_max]
        // The BAR-Map routine here assumes a linear unmapping (i.e. the axes have "even spacing" which should be the case for this application)
        // From the Arduino software page: http://www.arduino.cc/en/Reference/Map
        protected short map(double x, double in_min, double in_max, short out_min, short out_max)
        {
            // Linear rescale: x=50 in 0..100 mapped to 0..40 gives 20. in_max must differ from
            // in_min. Inputs outside the source range map outside the target range.
            double fVal;
            short iVal;
            fVal = (x - in_min);
            fVal *= (out_max - out_min);
            fVal /= (in_max - in_min);
            fVal += out_min;
            // force rounding of result
            iVal = (short)fVal;
            // The cast truncates toward zero, then a fraction of 0.5 or more rounds up, so 19.5
            // gives 20. Negative results have negative fractions and are never bumped, so -2.7
            // gives -2.
            if ((fVal - iVal) >= 0.5)
                iVal++;
            return iVal;
        }

        /// <summary>
        /// Draws all 40 segments across width w, lighting the first val of them. Returns val, which
        /// is not clamped to 0..40.
        /// </summary>
        private int linearMeter(Graphics g, double value, double vmin, double vmax, int x, int y, int w, int h)
        {
            int i;
            int val = map(value, vmin, vmax, 0, NUM_LINEAR_GAUGE_SEGMENTS);
            int minSegment = 0;
            int maxSegment = (NUM_LINEAR_GAUGE_SEGMENTS - 1);

            // Calculate boundaries of rectangles.
            double factor = (w / (double)NUM_LINEAR_GAUGE_SEGMENTS);
            int returnVal = val;
            Color valueIndicatorColour = this.valueColour;
            if (this.conditions != null)
            {
                // Each item whose Limit the value reaches overrides the colour, so the last match
                // wins. With limits in ascending order, that is the highest threshold reached.
                foreach (ConditionalColourItem item in this.conditions)
                {
                    if (value >= item.Limit)
                    {
                        valueIndicatorColour = item.Colour.ToColor();
                    }
                }
            }
            {
                // Each segment gets w/40 pixels, less the margin on both sides: w=400 gives a 10
                // px slot holding a 6 px bar that starts 2 px in. A value below vmin leaves every
                // segment gray, and one above vmax lights them all.
                for (i = minSegment; i < NUM_LINEAR_GAUGE_SEGMENTS && i <= maxSegment; i++)
                {
                    // Use the X value to position each bar

                    int meter_xoff = (int)(Math.Round((i * factor) + x));
                    int meter_yoff = y;

                    if (i < val)
                    {
                        Brush indicatorValueBrush = new SolidBrush(valueIndicatorColour);
                        g.FillRectangle(indicatorValueBrush, new Rectangle(meter_xoff + this.margin, meter_yoff, (int)Math.Round(factor - (this.margin * 2)), h));
                        indicatorValueBrush.Dispose();

                    }
                    else
                    {
                        Brush offBrush = new SolidBrush(System.Drawing.Color.Gray);
                        g.FillRectangle(offBrush, new Rectangle(meter_xoff + this.margin, meter_yoff, (int)(Math.Round(factor - (this.margin * 2))), h));
                        offBrush.Dispose();
                    }
                }
                return returnVal;
            }
        }

        #endregion
        private System.ComponentModel.IContainer components = null;

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle clientArea = new Rectangle(this.ClientRectangle.Location, this.ClientSize);

            // The background is filled first, and the meter is then drawn over the whole client
            // area.
            using (Brush backgroundBrush = highlighted ? new SolidBrush(Color.FromArgb(255, 17, 17, 34)) : new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(backgroundBrush, clientArea);

            linearMeter(e.Graphics, dataValue, minValue, maxValue, clientArea.Left, clientArea.Top, clientArea.Width, clientArea.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
