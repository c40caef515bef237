/*
 * Vertical user control with a grip whose lower and upper edges, GripMin and GripMax, are
 * fractions of the height measured from the bottom. Mouse down hit-tests the top handle, the
 * bottom handle, the grip body or the empty track. Mouse move then resizes or slides the grip
 * until mouse up, and a click on the track steps it by 0.05. Each change rebuilds the hit
 * rectangles, repaints and raises ValueChanged. ScaleMin and ScaleMax stretch RangeMin..RangeMax
 * so that it fills only the grip's share of the axis.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LansaTo
{
    public class ScaleOffsetScrollbar : UserControl
    {
        /// <summary>
        /// Raised with null arguments after each change made with the mouse; the property setters
        /// repaint but do not raise it.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Setting the range only repaints, since the handle rectangles depend on the grip
        /// fractions alone.
        /// </summary>
        public double RangeMin { get { return rangemin; } set { rangemin = value; this.Refresh(); } }
        public double RangeMax { get { return rangemax; } set { rangemax = value; this.Refresh(); } }
        public double ScaleMin { get { return GetScaleMin(); } }
        public double ScaleMax { get { return GetScaleMax(); } } 
        /// <summary>
        /// Callers must keep GripMax above GripMin, because both scale getters divide by their
        /// difference.
        /// </summary>
        public double GripMin { get { return p1; } 
                                set { p1 = value; RecalculateThumbEdges(); this.Refresh(); } }
        public double GripMax { get { return p2; } 
                                set { p2 = value; RecalculateThumbEdges();  this.Refresh(); } }


        protected double rangemin;
        protected double rangemax;
        /// <summary>
        /// Upper grip edge as a fraction 0..1 of the height from the bottom; p1 is the lower edge.
        /// </summary>
        protected double p2;
        protected double p1;
        /// <summary>
        /// Hit rectangles, 10 pixels tall, for the top handle (r2) and the bottom handle (r1), with
        /// thumbRect as the body between them; RecalculateThumbEdges must rebuild them after any
        /// change to the fractions or size, or hit-testing uses stale positions.
        /// </summary>
        protected Rectangle r2;
        protected Rectangle r1;
        protected Rectangle thumbRect;
 
        protected MoveType movetype;
        /// <summary>
        /// Last accepted mouse position; drags measure from here, so small moves that are rejected
        /// keep adding up until one passes the checks.
        /// </summary>
        protected Point lastMouse;

        private System.ComponentModel.IContainer components = null;
       
        public ScaleOffsetScrollbar()
        {
            this.Width = 20;
            this.Height = 100;
            rangemin = 0;
            rangemax = 100;
            p2 = 0.75;
            p1 = 0.25;
            // InitializeComponent sets Size to 73 by 475, replacing the 20 by 100 set above.
            InitializeComponent();
            this.MouseDown += new MouseEventHandler(ScaleOffsetScrollbar_MouseDown);
            this.MouseUp += new MouseEventHandler(ScaleOffsetScrollbar_MouseUp);
            this.MouseMove += new MouseEventHandler(ScaleOffsetScrollbar_MouseMove);
            this.DoubleClick += new EventHandler(ScaleOffsetScrollbar_DoubleClick);
            RecalculateThumbEdges();
            this.Refresh();

        }

        /// <summary>
        /// Widens the grip to the whole track, 0 to 1, so the scale becomes exactly the range.
        /// </summary>
        private void ScaleOffsetScrollbar_DoubleClick(object sender, EventArgs e)
        {
            p2 = 1.0;
            p1 = 0.0;
            RecalculateThumbEdges();
            this.Refresh();
            if (ValueChanged != null) ValueChanged(this, null);
        }

        /// <summary>
        /// Handle rectangles are in pixels, so they must be rebuilt whenever the height or width
        /// changes.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            RecalculateThumbEdges();
            base.OnResize(e);
        }

        void ScaleOffsetScrollbar_MouseMove(object sender, MouseEventArgs e)
        {
            double delta;
            double newp1;
            double newp2;
            switch (movetype)
            {
                case MoveType.None:
                    if (r2.Contains(e.Location) || r1.Contains(e.Location))
                    {
                        this.Cursor = Cursors.SizeNS;
                    }
                    else this.Cursor = Cursors.Default;
                    break;
                case MoveType.TopScale:
                    // Screen Y grows downwards, so dragging down lowers p2; with Height 200 a
                    // 10-pixel drag turns 0.75 into 0.7.
                    delta = ((e.Y - lastMouse.Y));
                    newp2 = Math.Round(p2 - (delta / (this.Height)), 3);
                    if (newp2 > 1) newp2 = 1;
                    if (newp2 != p2)
                    {
                        // Keeps the grip more than 0.11 tall; a step that would shrink it further
                        // is dropped and lastMouse stays put.
                        if (newp2 - p1 > 0.11)
                        {
                            p2 = newp2;
                            RecalculateThumbEdges();
                            this.Refresh();
                            lastMouse = e.Location;
                            if (ValueChanged != null) ValueChanged(this, null);
                        }
                    }
                    break;
                case MoveType.Move:
                    delta = ((e.Y - lastMouse.Y));
                    newp1 = Math.Round(p1 - (delta / (this.Height)), 3);
                    if (newp1 < 0) newp1 = 0;
                    // Slides both edges by the same amount: p1 is clamped at 0, the top is then
                    // clamped at 1, and p1 is recomputed from it so the width is kept at either
                    // end.
                    newp2 = Math.Round(newp1 + (p2 - p1), 3);
                    if (newp2 > 1) newp2 = 1;
                    newp1 = Math.Round(newp2 - (p2 - p1), 3);
                    // At an end of the track neither edge moves, so nothing is redrawn or raised.
                    if (newp1 != p1 && newp2 != p2)
                    {
                        
                        p1 = newp1;
                        p2 = newp2;
                        RecalculateThumbEdges();
                        this.Refresh();
                        lastMouse = e.Location;
                        if (ValueChanged != null) ValueChanged(this, null);
                    }
                    break;
                case MoveType.BottomScale:
                    delta = ((e.Y - lastMouse.Y));
                    // Same arithmetic as the top handle, applied to the lower edge and clamped at
                    // 0.
                    newp1 = Math.Round(p1 - (delta / (this.Height)), 3);

                    if (newp1 < 0) newp1 = 0;
                    if (newp1 != p1)
                    { 
                        // Same minimum gap of 0.11 as for the top handle.
                        if (p2 - newp1 > 0.11)
                        {
                            p1 = newp1;
                            RecalculateThumbEdges();
                            this.Refresh();
                            lastMouse = e.Location;
                            if (ValueChanged != null) ValueChanged(this, null);
                        }
                    }
                    break;
            }
        }

        private void RecalculateThumbEdges()
        {
            // With Height 100, p2 0.75 and p1 0.25, the top handle covers y 25 to 35, the bottom
            // handle y 65 to 75, and thumbRect y 35 to 65.
            int y = this.Height - (int)(this.Height * p2);
            int h = 10;
            r2 = new Rectangle(0, y, this.Width, h);

            y = this.Height - (int)(this.Height * p1) - 10;
            h = 10;
            r1 = new Rectangle(0, y, this.Width, h);

            thumbRect = new Rectangle(0, r2.Top + 10, this.Width, r1.Top - (r2.Top + 10));
        }

        void ScaleOffsetScrollbar_MouseUp(object sender, MouseEventArgs e)
        {
            movetype = MoveType.None;
        }

        void ScaleOffsetScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            // Handles are tested before the body, so the 10-pixel edges win where the rectangles
            // meet.
            if (r2.Contains(e.Location))
            {
                movetype = MoveType.TopScale;
            }
            else if (r1.Contains(e.Location))
            {
                movetype = MoveType.BottomScale;
            }
            else if (thumbRect.Contains(e.Location))
            {
                movetype = MoveType.Move;
            }
            else
            {
                double tp2;
                double tp1;
                double newp1;
                double newp2;
                Point mpos = e.Location;
                // A click above the grip pages it up by 0.05 with both edges moving together; near
                // the top p2 is clamped to 1 and p1 moves only as far, and at the very top nothing
                // changes.
                if (mpos.Y < thumbRect.Y)
                {
                    tp2 = p2 + 0.05f;
                    if (tp2 > 1) tp2 = 1;
                    tp1 = p1 + (tp2-p2);

                    if (tp1 != p1 && tp2 != p2)
                    {
                        p1 = tp1;
                        p2 = tp2;
                        RecalculateThumbEdges();
                        this.Refresh();
                        lastMouse = e.Location;
                        if (ValueChanged != null) ValueChanged(this, null);
                    }
                }
                else if (e.Location.Y > (thumbRect.Y + thumbRect.Height))
                {
                    newp1 = p1 - 0.05f;
                    if (newp1 < 0) newp1 = 0;
                    newp2 = p2 - (p1-newp1);
                    if (newp1 != p1 && newp2 != p2)
                    {
                        p1 = newp1;
                        p2 = newp2;
                        RecalculateThumbEdges();
                        this.Refresh();
                        lastMouse = e.Location;
                        if (ValueChanged != null) ValueChanged(this, null);
                    }

                }
            }
        
            // Recorded on every press so that a following drag measures from the press point.
            lastMouse = e.Location;
        }

        private void ScaleOffsetScrollbar_Paint(object sender, PaintEventArgs e)
        {
            Rectangle wholeRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.DrawRectangle(Pens.Silver, wholeRect);

            // The body is drawn straight from the fractions, with p2 at the top and its height
            // taken from p2 - p1.
            int y = this.Height - (int)(this.Height * p2);
            int h = (int)((this.Height) * (p2 - p1));
            Rectangle rect = new Rectangle(0, y, this.Width - 1, h - 1);

            LinearGradientBrush linGrBrush = new LinearGradientBrush(
                     new Point(0, 10),
                     new Point(this.Width, 10),
                     Color.White,
                     Color.Silver);
            e.Graphics.FillRectangle(linGrBrush, rect);
            e.Graphics.DrawRectangle(Pens.DarkGray, rect);
            linGrBrush.Dispose();

            linGrBrush = new LinearGradientBrush(
                    new Point(0, 10),
                    new Point(this.Width, 10),
                    Color.DarkGray,
                    Color.LightGray);
            // Three 2-pixel grip lines near the top, at y + 4, 7 and 10, half the width wide and
            // starting a third of the way in.
            for (int a = 0; a < 3; a++)
            {
                Rectangle b = new Rectangle(
                    (int)(Math.Round(((double)rect.Width)/3)),
                    rect.Y + 3 * a + 4,
                    (int)Math.Round(((double)rect.Width) / 2), 2);
                e.Graphics.FillRectangle(linGrBrush, b);
            }

            rect.Height = 10;
            // Moves to the bottom 10 pixels of the body for the lower set of grip lines.
            rect.Location = new Point(1, y + h - 11);
            for (int a = 0; a < 3; a++)
            {
                Rectangle b = new Rectangle(
                    (int)(Math.Round(((double)rect.Width) / 3)),
                    rect.Y + 3 * a - 2,
                    (int)Math.Round(((double)rect.Width) / 2), 2);
                e.Graphics.FillRectangle(linGrBrush, b);
            }
            linGrBrush.Dispose();
        }

        /// <summary>
        /// Rounds to 3 decimals towards the lower value by taking 5 ten-thousandths off before the
        /// final rounding: 12.3458 becomes 123458, then 123453, then 12.345.
        /// </summary>
        protected double RoundDown(double v)
        {
            v = Math.Round(v * 10000.0);
            // now round down
            v -= 5;
            return Math.Round(v / 10000.0, 3);
        }

        /// <summary>
        /// The grip covers p2 - p1 of the axis, so the whole axis spans range / (p2 - p1); with
        /// range 0 to 100 and grip 0.25 to 0.75 that is 200, and the minimum lies 200 * 0.25 = 50
        /// below RangeMin, about -50.
        /// </summary>
        protected double GetScaleMin()
        {
            double range = rangemax - rangemin;
            double r = range/(p2-p1);
            return RoundDown(rangemin - (r * (p1)));
        }

        /// <summary>
        /// Extends above RangeMax by the span times the share of the track above the grip, rounded
        /// up; with the same numbers 100 + 200 * 0.25 gives 150.
        /// </summary>
        protected double GetScaleMax()
        {
            double range = rangemax - rangemin;
            double r = range / (p2 - p1);
            return Math.Ceiling(rangemax + (r * (1.0 - p2)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns on double buffering, which stops flicker from the Refresh on each drag step, and
        /// hooks the Paint handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ScaleOffsetScrollbar";
            this.Size = new System.Drawing.Size(73, 475);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScaleOffsetScrollbar_Paint);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Drag state set on mouse down and cleared on mouse up: TopScale moves p2, BottomScale
        /// moves p1, and Move slides both.
        /// </summary>
        protected enum MoveType 
        { 
            None, TopScale, Move, BottomScale
        }
    }
}
