/*
 * A Windows Forms control that plots an editable polyline of points over a labelled grid and lets
 * the user select, drag, nudge, insert and delete points with the mouse and keyboard. Points are
 * held in raw units and become scaled units when multiplied by ScaleFactorX and ScaleFactorY,
 * while the axis bounds and the mouse-to-axis mapping work in scaled units. OnPaint draws the
 * axes, then the curve, then a readout of the selected point, and each paint rebuilds one circle
 * Region per point, which the mouse handlers hit-test against. Point moves go through SetRawValue,
 * which repaints and raises ValueChanged, and selection changes made through SetValueIndex raise
 * SelectedIndexChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenretia.Config
{
	public class CurveEditorBase : Control
	{
		/// <summary>
		/// Pixel border left on each side of the plot area; the axes, tick labels and axis titles
		/// are drawn inside it.
		/// </summary>
		private int margin = 50;
		private int xStart= 0;
		private int xEnd;
		private int xInterval;

		private float yStart = 0f;
		private float yEnd;
		private float yInterval;

		/// <summary>
		/// Divisor for displayed X values: tick labels and the readout show scaled X divided by
		/// this, and the readout is skipped while it is zero or less.
		/// </summary>
		private int unitsX;
		private int scaleFactorX;
		private float scaleFactorY;

		protected int yTickDecimalPlaces = 0;

		private int tickLength = 3;
		private int circleDiameter = 8;

		private System.ComponentModel.IContainer components;

        private bool fixedLastPoint = false;
        private bool fixedFirstPoint = false;

        /// <summary>
        /// Selected point index, or -1 for none; the editing methods act on this point.
        /// </summary>
        private int valueIndex = -1;
        /// <summary>
        /// Index of the circle under the cursor while not dragging, or -1; drawn with the hot-track
        /// pens unless it is also selected.
        /// </summary>
        private int hotTrackIndex = -1;
		/// <summary>
		/// True from a mouse down on a circle until mouse up; while set, mouse moves drag the
		/// selected point instead of hot-tracking.
		/// </summary>
		private bool inDrag = false;

		private Pen penLine = new Pen(Color.SkyBlue);
		private Pen penCircleFill = new Pen(Color.Red);
		private Pen penCircleOutline = new Pen(Color.Salmon);
        private Pen penSelectedCircleFill = new Pen(Color.Orange);
        private Pen penSelectedCircleOutline = new Pen(Color.OrangeRed);
        private Pen penHotTrackCircleFill = new Pen(Color.Orchid);
        private Pen penHotTrackCircleOutline = new Pen(Color.Yellow);
		private Pen penGrid = new Pen(Color.SlateBlue);
		private Pen penAxis = new Pen(Color.SlateBlue);
		private Pen penText = new Pen(Color.SlateBlue);
		private StringFormat stringFormatVerticalText = new StringFormat(StringFormatFlags.DirectionVertical);
		private Font TextFont;

		private string xLabel;
		private string yLabel;
		protected string unitsCaption = @"sec.";

		/// <summary>
		/// Points in raw units, kept in order of increasing X, since the editing code holds each X
		/// at least 1 above its predecessor and 1 below its successor.
		/// </summary>
		private PointF[] values;
		/// <summary>
		/// Hit-test shapes for each point's circle, rebuilt on each paint by DrawValues; an entry
		/// stays null until its point has been painted once.
		/// </summary>
		private Region[] regions;

		public event EventHandler<ValueChangedEventArgs> ValueChanged;
		public event EventHandler<EventArgs> SelectedIndexChanged;

		public CurveEditorBase()
		{
			InitializeComponent();
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			// A copy, so that OnResize can release each font it replaces.
			TextFont = new Font(this.Font, this.Font.Style);
			this.margin = 50;
			this.circleDiameter = 8;
			this.tickLength = 3;
		}

        public int SelectedIndex
        {
            get 
            { 
                return this.valueIndex; 
            }
            set 
            { 
                if (this.values != null)
                {
					// Clearing first makes SetValueIndex see a change, so setting the current
					// index again still raises SelectedIndexChanged; values past the end are
					// clamped, e.g. 9 with five points selects 4. Nothing happens while Values is
					// null.
					this.valueIndex = -1;
                    SetValueIndex(Math.Min(value, this.values.Length - 1));
                    Invalidate();
                }
            }
        }

		public Color LineColour
		{
			get{return this.penLine.Color;}
			set {this.penLine = new Pen(value);}
		}

		public Color CircleFillColour
		{
			get{return this.penCircleFill.Color;}
			set {this.penCircleFill = new Pen(value);}
		}

		public Color CircleOutlineColour
		{
			get{return this.penCircleOutline.Color;}
			set {this.penCircleOutline = new Pen(value);}
		}

        public Color CircleHotTrackFillColour
        {
            get { return this.penHotTrackCircleFill.Color; }
            set { this.penHotTrackCircleFill = new Pen(value); }
        }

        public Color CircleHotTrackOutlineColour
        {
            get { return this.penHotTrackCircleOutline.Color; }
            set { this.penHotTrackCircleOutline = new Pen(value); }
        }

        public Color SelectedCircleOutlineColour
        {
            get { return this.penSelectedCircleOutline.Color; }
            set { this.penSelectedCircleOutline = new Pen(value); }
        }

        public Color SelectedCircleFillColour
        {
            get { return this.penSelectedCircleFill.Color; }
            set { this.penSelectedCircleFill = new Pen(value); }
        }

		public Color GridColour
		{
			get{return this.penGrid.Color;}
			set {this.penGrid = new Pen(value);}
		}

		public Color AxisColour
		{
			get{return this.penAxis.Color;}
			set {this.penAxis = new Pen(value);}
		}

		public Color TextColour
		{
			get{return this.penText.Color;}
			set {this.penText = new Pen(value);}
		}

		/// <summary>
		/// Upper bound for insertion; left at its default of 0, no point can be added by
		/// Shift+click or Insert.
		/// </summary>
		public int MaxNumPoints { get; set; }

		public PointF[] Values
		{
			get{return this.values;} 
			set 
			{
				this.values = value;
				if(this.values != null)
				{
					// A fresh array of null regions, so no point can be hit until the next paint
					// fills it.
					regions = new Region[this.values.Length];
				}
                // The selection is cleared, raising SelectedIndexChanged if a point was selected.
                SetValueIndex(-1);
				Invalidate();			
			}
		}

        private void SetValueIndex(int i)
        {
            // Raises SelectedIndexChanged, with null event args, only when the index actually
            // changes.
            if (valueIndex != i)
            {
                valueIndex = i;
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, null);
            }
        }

		public PointF[] ScaledValues
		{
			get
			{
				if(values == null)
				{
					return null;
				}
				PointF[] tmp = new PointF[values.Length];
				for(int i=0; i<values.Length; i++)
				{
					tmp[i] = ToScaled(values[i]);
				}
				// Reading this property can also move the selection onto the last point if the
				// array has shrunk, raising SelectedIndexChanged.
				SetValueIndex(Math.Min(valueIndex, this.values.Length-1));
				return tmp;
			}
		}

		public void SetScaledValues(PointF[] value)
		{
			if(value != null)
			{
				// With valueIndex forced to -1, the Math.Min below always yields -1, so loading
				// scaled values clears the selection without raising SelectedIndexChanged.
				this.valueIndex = -1;
				this.values = new PointF[value.Length];
				for(int i=0; i<value.Length; i++)
				{
					values[i] = FromScaled(value[i]);
				}
				regions = new Region[value.Length];
                SetValueIndex(Math.Min(valueIndex, this.values.Length - 1));
				Invalidate();
			}
		}

		public string XLabel
		{
			get{return this.xLabel;}
			set {this.xLabel = value;}
		}

		public string XUnitsLabel { get; set; }

		public string YLabel
		{
			get{return yLabel;}
			set {this.yLabel = value;}
		}

		public int ChartMargin
		{
			get{return this.margin;}
			set{this.margin = value;}
		}

		public int TickLength
		{
			get{return this.tickLength;}
			set{this.tickLength = value;}
		}

		public int CircleDiameter
		{
			get{return this.circleDiameter;}
			set{this.circleDiameter = value;}
		}

		private float CircleRadius
		{
			// Integer division: a diameter of 8 gives 4, and 7 gives 3.
			get{return (circleDiameter/2);}
		}

		public int XStart
		{
			get{return this.xStart;}
			set{this.xStart = value;}
		}

		public float YStart
		{
			get{return this.yStart;}
			set{this.yStart = value;}
		}

		public int XEnd
		{
			get{return this.xEnd;}
			set
			{
				this.xEnd = value;
				Invalidate();
			}
		}

		public int XTickDecimalPlaces { get; set; }

		public int YTickDecimalPlaces
		{
			get { return this.yTickDecimalPlaces; }
			set { this.yTickDecimalPlaces = Math.Max(0, value); }
		}

		public float YEnd
		{
			get{return this.yEnd;}
			set{ this.yEnd = value;}
		}

		public int XInterval
		{
			get{return this.xInterval;}
			set{ this.xInterval = value; }
		}

		public float YInterval
		{
			get{return this.yInterval;}
			set{ this.yInterval = value; }
		}

		public int UnitsX
		{
			get{return this.unitsX;}
			set{ this.unitsX = value; }
		}

		public int ScaleFactorX
		{
			get{return this.scaleFactorX;}
			set{ this.scaleFactorX = value; }
		}

		public float ScaleFactorY
		{
			get{return this.scaleFactorY;}
			set{ this.scaleFactorY = value; }
		}

		public string UnitsCaption
		{
			get{return this.unitsCaption;}
			set{ this.unitsCaption = value; }
		}

		public bool FixedFirstPoint
		{
			get { return fixedFirstPoint; }
			set 
			{
				fixedFirstPoint = value; 
			}
		}

		public bool FixedLastPoint
		{
			get { return fixedLastPoint; }
			set
			{
				fixedLastPoint = value;
			}
		}

		private int XRange
		{
			get {return xEnd - xStart;}
		}

		private float YRange
		{
			get {return yEnd - yStart;}
		}

		private float XAxisLength
		{
			get {return Width - margin*2;}
		}

		private float YAxisLength
		{
			get {return Height - margin*2;}
		}

		/// <summary>
		/// Pixel position of the axis origin, the bottom-left corner of the plot area.
		/// </summary>
		private float OriginY
		{
			get {return Height - margin;}
		}

		private float OriginX
		{
			get{return margin;}
		}

		private float XAxisTickLength
		{
			// Pixels per axis unit: with Width 500 and margin 50 the axis is 400 pixels, so XStart
			// 0 and XEnd 200 give 2 pixels per unit.
			get {return XAxisLength / this.XRange;}
		}

		private float YAxisTickLength
		{
			get {return YAxisLength / this.YRange;}
		}

		/// <summary>
		/// Moves the selected point's raw X by delta, clamps it to the axis range brought back to
		/// raw, then to between its neighbours; the first point is pinned to 0 and the last is
		/// capped at XEnd. Does nothing with no selection.
		/// </summary>
		public void UpdateRawXValue(sbyte delta)
		{
			if (valueIndex >= 0 && valueIndex < values.Length)
			{
				PointF tmp = values[valueIndex];

				tmp.X += delta;
				// Integer division happens before the cast: XEnd 205 with ScaleFactorX 10 gives a
				// bound of 20, and a ScaleFactorX of 0 throws here.
				tmp.X = Math.Max(tmp.X, (float)(xStart / scaleFactorX));
				tmp.X = Math.Min(tmp.X, (float)(xEnd / scaleFactorX));

				if (valueIndex == 0)
				{
					tmp.X = 0;
				}
				else
				{
					// A gap of 1 from each neighbour keeps the points in X order, e.g. neighbours
					// at 10 and 14 limit this point to 11 through 13.
					tmp.X = Math.Max(tmp.X, values[valueIndex - 1].X + 1);
				}

				if (valueIndex == values.Length - 1)
				{
					tmp.X = Math.Min(tmp.X, xEnd);
				}
				else
				{
					tmp.X = Math.Min(tmp.X, values[valueIndex + 1].X - 1);
				}

				// Only a real change is stored, so pressing against a limit raises no
				// ValueChanged.
				if (!tmp.Equals(this.values[valueIndex]))
				{
					SetRawValue(tmp);
				}
			}
		}

        public void UpdateRawYValue(sbyte delta)
        {
            if (valueIndex >= 0 && valueIndex < values.Length)
            {
                PointF tmp = values[valueIndex];
				float step = delta;

				// One step is one unit of the last shown decimal place: with YTickDecimalPlaces 1,
				// delta 1 moves 0.1 and delta 10 moves 1.0.
				step /= (float)Math.Pow(10, YTickDecimalPlaces);
				tmp.Y += step;
				// The axis bounds are scaled, so they are brought back to raw as for X.
                tmp.Y = Math.Max(tmp.Y, yStart / scaleFactorY);
                tmp.Y = Math.Min(tmp.Y, yEnd / scaleFactorY);

                if (!tmp.Equals(this.values[valueIndex]))
                {
                    SetRawValue(tmp);
                }
            }
        }

		/// <summary>
		/// Stores the value at the selected index, which must be valid. A fixed first or last point
		/// takes only the new Y, so its X stays put.
		/// </summary>
		public void SetRawValue(PointF newValue)
		{
			if (fixedFirstPoint && valueIndex == 0)
			{
				values[valueIndex].Y = newValue.Y;
			}
			else if (fixedLastPoint && valueIndex == values.Length - 1)
			{
				values[valueIndex].Y = newValue.Y;
			}
			else
			{
				values[valueIndex] = newValue;
			}

			// Update makes the repaint finish before ValueChanged handlers run.
			Invalidate();
			Update();

			RaiseChangedEvent(newValue);
		}

		public void SetScaledValue(PointF newScaledValue)
		{
			SetRawValue(this.FromScaled(newScaledValue));
		}

		/// <summary>
		/// Scaled to raw divides by the scale factors, e.g. scaled (50, 3) with factors 10 and 0.5
		/// gives raw (5, 6).
		/// </summary>
		private PointF FromScaled(PointF scaledValue)
		{
			return new PointF(scaledValue.X / scaleFactorX, scaledValue.Y / scaleFactorY);
		}

		private PointF ToScaled(PointF rawValue)
		{
			return new PointF(rawValue.X * scaleFactorX, rawValue.Y * scaleFactorY);
		}

        private void DrawValues(Graphics g)
        {
            if (this.values != null)
            {
                for (int i = 0; i < this.values.Length; i++)
                {
                    if (i < values.Length - 1)
                    {
                        // Pixel X is OriginX plus XAxisTickLength times the point's offset from
                        // XStart times ScaleFactorX; pixel Y is measured upward from OriginY the
                        // same way, because screen Y grows downward.
                        PointF p1 = new PointF(OriginX + XAxisTickLength * (values[i].X - xStart) * scaleFactorX, OriginY - YAxisTickLength * (values[i].Y - yStart) * scaleFactorY);
                        PointF p2 = new PointF(OriginX + XAxisTickLength * (values[i + 1].X - xStart) * scaleFactorX, OriginY - YAxisTickLength * (values[i + 1].Y - yStart) * scaleFactorY);
                        g.DrawLine(penLine, p1, p2);
                    }

					// Shifted up and left by the radius so the circle is centred on the point.
					PointF pf1 = new PointF(OriginX + XAxisTickLength * (values[i].X - xStart) * scaleFactorX - CircleRadius, OriginY - YAxisTickLength * (values[i].Y - yStart) * scaleFactorY - CircleRadius);
					Size size = new Size(CircleDiameter, CircleDiameter);
					RectangleF rect = new RectangleF(pf1, size);
                    Brush fill = penCircleFill.Brush;
                    Pen pen = penCircleOutline;

					if (i == hotTrackIndex)
                    {
						fill = penHotTrackCircleFill.Brush;
						pen = penHotTrackCircleOutline;
                    }
					// Checked after hot-track, so a selected point keeps its selected colours
					// while the cursor is over it.
					if (i == valueIndex)
					{
						fill = penSelectedCircleFill.Brush;
						pen = penSelectedCircleOutline;
					}
                    g.FillEllipse(fill, rect);
                    g.DrawEllipse(pen, rect);

                    // The circle's region is kept for the mouse handlers, and the previous region
                    // is disposed before it is replaced.
                    GraphicsPath path = new GraphicsPath();
					path.AddEllipse(rect);
					if (regions[i] != null)
						regions[i].Dispose();
					regions[i] = new Region(path);
					path.Dispose();
                }
            }
        }

		private void DrawCurrent(Graphics g)
		{
			// Shows the selected point at the top right, X converted to scaled units and divided
			// by UnitsX, Y rounded to YTickDecimalPlaces; e.g. raw X 5, ScaleFactorX 10 and UnitsX
			// 100 read 0.500.
			if(this.values != null && valueIndex >= 0 && unitsX > 0)
			{
				string curText = string.Format("{0:F3} {1:F3}{2}, {3}", unitsCaption, (double)values[valueIndex].X * scaleFactorX / unitsX, XUnitsLabel, Math.Round(values[valueIndex].Y, YTickDecimalPlaces));

				SizeF size = g.MeasureString(curText, this.TextFont);

				// Right-aligned to the control's edge, half a text height below the top.
				float fromRight = size.Width;
				float fromTop = size.Height / 2;

				g.DrawString(curText, this.TextFont, this.penText.Brush, new PointF(this.Width - fromRight, fromTop));
			}
		}

		private void DrawAxis(Graphics g)
		{
			g.DrawLine(this.penAxis, margin, this.Height - margin, this.Width - margin, this.Height - margin);
			float tickValue = xStart;
			bool labelTick;
			
			if(XAxisTickLength > 0)
			{
				labelTick = false;
				// Ticks advance XInterval axis units, XAxisTickLength*XInterval pixels, from the
				// origin to the right end, with 1 pixel of slack so float drift does not drop the
				// last tick; XInterval must be positive for the loop to advance.
				for(float tickLocation = this.margin; tickLocation <= (this.XAxisLength + margin + 1); tickLocation += (this.XAxisTickLength * this.XInterval))
				{
					g.DrawLine(this.penAxis, tickLocation, Height - margin + this.tickLength, tickLocation, Height - margin);
					// No grid line on the first tick, which lies on the Y axis.
					if(tickValue > xStart)
					{
						g.DrawLine(this.penGrid, tickLocation, Height - margin - 1, tickLocation, margin);
					}
					// Labels alternate starting with the first tick, so ticks 0, 2, 4 and so on
					// are labelled.
					labelTick = !labelTick;
					if(labelTick)
					{
						// Shows the tick value divided by UnitsX with XTickDecimalPlaces decimals,
						// e.g. tick 250 with UnitsX 100 and 1 decimal reads 2.5.
						string tickLabel = string.Format("{0:F" + (XTickDecimalPlaces).ToString() + "}", (double)tickValue / unitsX);
						SizeF size = g.MeasureString(tickLabel, this.TextFont);
						g.DrawString(tickLabel, this.TextFont, this.penText.Brush, new PointF(tickLocation - size.Width / 2, Height - margin + size.Height - 5));
					}
					tickValue += XInterval;
				}
			}
			// Y Axis
			g.DrawLine(this.penAxis, margin, Height - margin, margin, margin);
			tickValue  = yStart;
			if(YAxisTickLength > 0)
			{
				// Y ticks climb from the origin in steps of YAxisTickLength*YInterval pixels, with
				// 1 pixel of slack at the top; YInterval must be positive.
				for(float tickLocation = this.Height - margin; tickLocation >= margin - 1; tickLocation -= (this.YAxisTickLength * this.YInterval))
				{
					g.DrawLine(this.penAxis, margin - this.tickLength, tickLocation, margin, tickLocation);
					if(tickValue > yStart)
					{
						g.DrawLine(this.penGrid, margin + 1, tickLocation, Width - margin, tickLocation);
					}
					SizeF size = g.MeasureString(tickValue.ToString("F" + YTickDecimalPlaces), this.TextFont);
					g.DrawString(tickValue.ToString("F" + YTickDecimalPlaces), this.TextFont, this.penText.Brush, new PointF(margin - size.Width - 5, tickLocation - size.Height / 2));
					// Rounding to 6 places keeps repeated float additions of YInterval from
					// building up error in the tick values.
					tickValue = (float)Math.Round(tickValue + YInterval, 6);
				}
			}

			// X Label
			SizeF sizeF = g.MeasureString(XLabel, TextFont);
			// X title centred horizontally in the bottom margin.
			g.DrawString(XLabel, TextFont, penText.Brush, (Width / 2 - sizeF.Width / 2), (Height - margin / 2));
			
			// Y Label
			sizeF = g.MeasureString(YLabel, TextFont);
			// Y title drawn vertically near the left edge, centred on the control's height.
			g.DrawString(YLabel, TextFont, penText.Brush, margin / 6, (Height / 2 - sizeF.Width / 2), stringFormatVerticalText);


		}

		private void RaiseChangedEvent(PointF newRawValue)
		{
			if (this.ValueChanged != null)
			{
				// The event's X comes from the index, not the point: index 3 with XStart 0 and
				// XInterval 10 gives 30.
				float xValue = this.XStart + (this.valueIndex * this.XInterval);
				ValueChangedEventArgs e = new ValueChangedEventArgs(valueIndex, xValue, newRawValue, ToScaled(newRawValue));
				this.ValueChanged(this, e);
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// The curve is drawn after the axes so it sits above the grid, and DrawValues also
			// refreshes the hit-test regions.
			DrawAxis(pe.Graphics);
			DrawValues(pe.Graphics);
			DrawCurrent(pe.Graphics);
		}

		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			BackColor = this.Parent.BackColor;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			// Ends any drag; taking focus lets the arrow keys act on the selection.
			inDrag = false;
			Focus();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			if (inDrag)
			{
				// Inverts the draw mapping: Y = (OriginY - e.Y) / YAxisTickLength + YStart,
				// rounded; X is truncated to whole units, so with 2 pixels per unit, margin 50 and
				// XStart 0, e.X 151 gives 50.
				float yValue = (float)Math.Round((Height - margin - e.Y + YAxisTickLength * yStart) / YAxisTickLength, YTickDecimalPlaces);
				int xValue = (int)((e.X - margin + XAxisTickLength * xStart) / XAxisTickLength);
				xValue = Math.Max(xValue, xStart);
				xValue = Math.Min(xValue, xEnd);
				yValue = Math.Max(yValue, yStart);
				yValue = Math.Min(yValue, yEnd);
				// Clamped to the axes in scaled units, then converted to raw before the neighbour
				// limits, which are raw.
				PointF tmp = FromScaled(new PointF(xValue, yValue));

				if (valueIndex == 0)
				{
					// Unlike the keyboard path, dragging the first point only keeps its X at or
					// above 0.
					tmp.X = Math.Max(tmp.X, 0);
				}
				else
				{
					tmp.X = Math.Max(tmp.X, values[valueIndex - 1].X + 1);
				}

				if (valueIndex == values.Length - 1)
				{
					tmp.X = Math.Min(tmp.X, xEnd);
				}
				else
				{
					tmp.X = Math.Min(tmp.X, values[valueIndex + 1].X - 1);
				}

				if (!tmp.Equals(this.values[valueIndex]))
				{
					SetRawValue(tmp);
				}
			}
			else if (regions != null && regions.Length > 0 && regions[0] != null)
			{
				// Hot-tracking: the first circle under the cursor wins; a null regions[0] means
				// nothing has been painted yet.
				for (int i = 0; i < regions.Length; i++)
				{
					if (regions[i].IsVisible(e.X, e.Y))
					{
						hotTrackIndex = i;
						// Redraws on each move over a circle, even when the index is unchanged.
						Invalidate();
						return;
					}
				}
				// Leaving all circles clears the highlight once.
				if (hotTrackIndex != -1)
				{
                    hotTrackIndex = -1;
                    Invalidate();
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Shift alone; Shift combined with another modifier falls to the selection branch.
			if (ModifierKeys == Keys.Shift)
			{
				if (values != null && values.Length < MaxNumPoints)
				{
					float yValue = (float)Math.Round((Height - margin - e.Y + YAxisTickLength * yStart) / YAxisTickLength, YTickDecimalPlaces);
					int xValue = (int)((e.X - margin + XAxisTickLength * xStart) / XAxisTickLength);
					// Only points strictly inside the axes are accepted.
					if (xValue > xStart && xValue < xEnd && yValue > yStart && yValue < yEnd)
					{
						PointF p = FromScaled(new PointF(xValue, yValue));
						for (int i = 0; i < this.values.Length - 1; i++)
						{
							// The new point goes into the first gap that leaves it more than 1
							// below the right-hand neighbour; it is never placed before the first
							// or after the last point.
							if (p.X > values[i].X && p.X < values[i + 1].X - 1)
							{
								ArrayList newValues = new ArrayList();
								newValues.AddRange(values);
								newValues.Insert(i + 1, p);
								// Assigning Values clears the selection and resets the regions, so
								// the new point is selected afterwards.
								this.Values = (PointF[])newValues.ToArray(typeof(PointF));
								Invalidate();
								SetValueIndex(i + 1);
								RaiseChangedEvent(values[valueIndex]);
								break;
							}
						}
					}
				}
			}
			else
			{
				// A plain click selects the first circle under the cursor and starts a drag that
				// ends on mouse up. Circles not yet painted cannot be hit.
				for (int i = 0; regions != null && i < regions.Length; i++)
				{
					if (regions[i] != null && regions[i].IsVisible(e.X, e.Y))
					{
						inDrag = true;
						if (valueIndex != i)
						{
							Invalidate();
							Update();
						}
						SetValueIndex(i);
						// Selecting a point raises ValueChanged too, carrying its unchanged value.
						RaiseChangedEvent(values[valueIndex]);
						break;
					}
				}
			}
			Focus();
		}

		protected override void OnResize (EventArgs e)
		{
			base.OnResize (e);

			Font oldFont = TextFont;
			// Text shrinks to 6 points below 400 pixels wide, else 8, and the old font is disposed
			// only after the new one is made from its family.
			if (Width < 400)
				TextFont = new Font(TextFont.FontFamily, 6);
			else
				TextFont = new Font(TextFont.FontFamily, 8);
			oldFont.Dispose();
			Invalidate();
		}

		/// <summary>
		/// Returns false after moving on, true when already at the last point. It sets valueIndex
		/// directly, so no SelectedIndexChanged is raised; with no selection it selects point 0.
		/// </summary>
		protected bool SelectNextPoint()
		{
			if (valueIndex < values.Length - 1)
			{
				valueIndex += 1;
				Invalidate();
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Returns true at point 0 or with no selection, false after moving back.
		/// </summary>
		protected bool SelectPreviousPoint()
		{
			if (valueIndex > 0)
			{
				valueIndex -= 1;
				Invalidate();
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// The first point can never be deleted, and at least two points always remain.
		/// </summary>
		public void DeletePoint()
		{
			if (valueIndex > 0 && valueIndex < values.Length && values.Length > 2)
			{
				int vi = valueIndex;
				ArrayList newValues = new ArrayList();
				newValues.AddRange(values);
				newValues.RemoveAt(valueIndex);
				this.Values = (PointF[])newValues.ToArray(typeof(PointF));
                // The selection stays at the same index, now the following point, or moves to the
                // new last point: deleting index 3 of 4 selects 2.
                SetValueIndex(Math.Min(vi, values.Length - 1));
				Invalidate();
				RaiseChangedEvent(values[valueIndex]);
			}			
		}

		/// <summary>
		/// Tab and Shift+Tab step through the points and reach the base's focus handling only at
		/// either end; arrows, Delete and Insert are handled here, and Shift makes an arrow move 10
		/// steps.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Tab:
					if (!SelectNextPoint())
						return false;
					break;
				case Keys.Shift | Keys.Tab:
					if (!SelectPreviousPoint())
						return false;
					break;
				case Keys.Left:
                    UpdateRawXValue(-1);
					return false;
				case Keys.Shift | Keys.Left:
					UpdateRawXValue(-10);
					return false;
				case Keys.Right:
					UpdateRawXValue(1);
					return false;
				case Keys.Shift | Keys.Right:
					UpdateRawXValue(10);
					return false;
				case Keys.Up:
					UpdateRawYValue(1);
					return false;
				case Keys.Shift | Keys.Up:
					UpdateRawYValue(10);
					return false;
				case Keys.Down:
					UpdateRawYValue(-1);
					return false;
				case Keys.Shift | Keys.Down:
					UpdateRawYValue(-10);
					return false;
				case Keys.Delete:
					DeletePoint();
					return false;
				case Keys.Insert:
					// Needs the left button held and uses the cursor's current position; unlike
					// Shift+click, Y is truncated to a whole unit rather than rounded.
					if (values.Length < MaxNumPoints
						&& MouseButtons == MouseButtons.Left)
					{
						Point ptCur = PointToClient(Cursor.Position);
						int yValue = (int)((Height - margin - ptCur.Y + YAxisTickLength * yStart) / YAxisTickLength);
						int xValue = (int)((ptCur.X - margin + XAxisTickLength * xStart) / XAxisTickLength);
						if (xValue > xStart && xValue < xEnd && yValue > yStart && yValue < yEnd)
						{
							PointF p = FromScaled(new PointF(xValue, yValue));
							for (int i = 0; i < this.values.Length - 1; i++)
							{
								if (p.X > values[i].X && p.X < values[i + 1].X - 1)
								{
									ArrayList newValues = new ArrayList();
									newValues.AddRange(values);
									newValues.Insert(i + 1, p);
									this.Values = (PointF[])newValues.ToArray(typeof(PointF));
									Invalidate();
                                    SetValueIndex(i + 1);
									RaiseChangedEvent(values[valueIndex]);
									break;
								}
							}
						}
					}
					return false;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Also releases the designer component container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	public class ValueChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Index of the changed point in Values.
		/// </summary>
		public readonly int DataPointIndex;
		/// <summary>
		/// Computed from the index by RaiseChangedEvent, not taken from the point's own X.
		/// </summary>
		public readonly float xValue;
		public readonly PointF NewRawValue;
		public readonly PointF NewScaledValue;

		public ValueChangedEventArgs(int dataPointIndex, float xValue, PointF newRawValue, PointF newScaledValue)
		{
			this.DataPointIndex = dataPointIndex;
			this.xValue = xValue;
			this.NewRawValue = newRawValue;
			this.NewScaledValue = newScaledValue;
		}
	}
}
