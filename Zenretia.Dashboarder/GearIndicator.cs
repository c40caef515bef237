/*
 * Draws one short caption, such as a gear letter, as a filled text outline centred in a black
 * panel. Setting Caption or ValueColour repaints only when the new value differs from the current
 * one. Each paint rebuilds the text path from the current font and centres it again, so changes to
 * size or font show on the next paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using Utilities;

namespace Zenretia.Dashboarder
{
    public class GearIndicator : Panel
    {
        protected string caption = "R";
        /// <summary>
        /// The constructor replaces this with Lime before the first paint.
        /// </summary>
        protected MyColor valueColour = new MyColor (Color.Green);

        public GearIndicator()
        {
            BackColor = Color.Black;
            ValueColour = new MyColor(Color.Lime);
            Width = 100;
            Height = 100;
            DoubleBuffered = true;
        }

        #region Properties
        public MyColor ValueColour
        {
            get { return valueColour; }
            set 
            {
                // Skipping equal values avoids an unneeded immediate repaint through Refresh.
                if (!valueColour.Equals(value))
                {
                    valueColour = value;
                    this.Refresh();
                }
            }
        }

        public string Caption
        {
            get { return caption;}
            set 
            {
                if (caption != value)
                {
                    caption = value;
                    this.Refresh();
                }
            }
        }
        #endregion

        #region Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            DrawIt(e.Graphics);
        }

        private void DrawIt(Graphics graphics)
        {
            GraphicsPath path = new GraphicsPath();
            // The path is built at the control's font size in points, starting at the origin.
            path.AddString(caption, Font.FontFamily, (int)Font.Style, Font.SizeInPoints, new Point(0, 0), StringFormat.GenericDefault);

            RectangleF bounds = path.GetBounds();

            Matrix matrix = new Matrix();
            // The first shift moves the glyphs' top-left corner to the origin, and the second adds
            // half the free space on each axis; for example, a width of 100 and a text width of 40
            // give an X shift of 30.
            matrix.Translate(-bounds.X, -bounds.Y);
            matrix.Translate((this.Width - bounds.Width) / 2, (this.Height - bounds.Height) / 2);
            path.Transform(matrix);
            matrix.Dispose();
            
            using (Brush brush = new SolidBrush(ValueColour.ToColor()))
                graphics.FillPath(brush, path);
            path.Dispose();
        }
        #endregion

    }
}
