/*
 * Draws a ring-style gauge on top of the shared gauge state in GaugeBase. OnPaint fills the
 * background, centres the largest square that fits in the client area, and passes it to ringMeter.
 * ringMeter draws the ring as coloured and grey segments. The formatted value and the label are
 * then drawn over the ring.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;
using System.Drawing;

namespace Zenretia.Dashboarder
{
	public class CircularGauge : GaugeBase
	{
		protected int margin = 4;

		/// <summary>
		/// Linear rescale, truncated toward zero by the cast; e.g. x=25 over 0..100 into -150..150
		/// gives (25*300/100)-150 = -75.
		/// </summary>
		protected short map(double x, double in_min, double in_max, short out_min, short out_max)
		{
			return (short)((x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min);
		}

		/// <summary>
		/// Returns the right edge of the ring's square, which is the original x plus 2r. OnPaint
		/// ignores this value.
		/// </summary>
		protected short ringMeter(Graphics g, double value, double vmin, double vmax, short x, short y, short r, string units, byte scheme)
		{
			// x = horizontal position of top left corner
			// y = vertical position of top left corner
			// r = radius
			// x & y are the coordinates of the top left corner of a square

			x += r;
			y += r;   // Calculate coords of centre of ring

			// For example, r=50 gives w=12.
			short w = (short)(r / 4);    // Width of outer ring is 1/4 of radius
			// The ring spans -150 to +150 degrees, leaving a 60-degree gap at the bottom.
			short ia = 150;   // position of end of ring
			short valueAngle = map(value, vmin, vmax, (short)(-ia), ia); // Map the value to an angle
			short sg = 15;    // Sub angle covered by each segment
			// Because the step is 20 and each segment covers 15 degrees, segments are separated by
			// 5-degree gaps. Segments start at -150, -130 and so on up to 130, which makes 15
			// segments.
			short a = 20;    // Angle step between segments

			Color cValue = valueColour;
			if (conditions != null)
			{
				// Every condition whose Limit the value reaches overwrites the colour, so the last
				// matching condition in list order wins.
				foreach (ConditionalColourItem c in conditions)
				{
					if (value >= c.Limit)
						cValue = c.Colour.ToColor();
				}
			}

			for (short i = (short)(-ia); i < ia; i = (short)(i + a))
			{
				// 0.0174532925 converts degrees to radians. Subtracting 90 puts angle 0 at the
				// top, because screen y grows downward.
				double sx = Math.Cos((i - 90) * 0.0174532925);
				double sy = Math.Sin((i - 90) * 0.0174532925);
				short x0 = (short)Math.Round(sx * (r - w) + x);
				short y0 = (short)Math.Round(sy * (r - w) + y);
				short x1 = (short)Math.Round(sx * r + x);
				short y1 = (short)Math.Round(sy * r + y);

				// Calculate coords of next point 
				double sx2 = Math.Cos((i + sg - 90) * 0.0174532925);
				double sy2 = Math.Sin((i + sg - 90) * 0.0174532925);
				short x2 = (short)Math.Round(sx2 * (r - w) + x);
				short y2 = (short)Math.Round(sy2 * (r - w) + y);
				short x3 = (short)Math.Round(sx2 * r + x);
				short y3 = (short)Math.Round(sy2 * r + y);

				// A segment is lit when its starting angle is below the value angle. With value 50
				// over 0..100, valueAngle is 0, so the seven segments from -150 to -30 are lit.
				if (i < valueAngle)
				{
					Brush brush = new SolidBrush(cValue);
					// Each segment is drawn as two triangles that together fill the quadrilateral
					// between the inner and outer radii.
					g.FillPolygon(brush, new PointF[]
					{
						new PointF(x0, y0),
						new PointF(x1, y1),
						new PointF(x2, y2)
					});
					g.FillPolygon(brush, new PointF[]
					{
						new PointF(x1, y1),
						new PointF(x2, y2),
						new PointF(x3, y3)
					});
					brush.Dispose();
				}
				else
				{
					// Fill in background
					Brush brushBg = new SolidBrush(Color.Gray);
					g.FillPolygon(brushBg, new PointF[]
					{
						new PointF(x0, y0),
						new PointF(x1, y1),
						new PointF(x2, y2)
					});
					g.FillPolygon(brushBg, new PointF[]
					{
						new PointF(x1, y1),
						new PointF(x2, y2),
						new PointF(x3, y3)
					});
					brushBg.Dispose();
				}
			}

			return (short)(x + r);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect;
			rect = new Rectangle(ClientRectangle.Location, ClientSize);
			// The highlighted state replaces the normal background with a fixed dark fill.
			Brush backgroundBrush = highlighted ? new SolidBrush(Color.FromArgb(255, 17, 17, 34)) : new SolidBrush(BackColor);
			e.Graphics.FillRectangle(backgroundBrush, rect);
			backgroundBrush.Dispose();

			int availableWidth = rect.Width;
			int availableHeight = rect.Height;

			// The ring is drawn in the largest centred square, so a 200x100 client area gives a
			// 100x100 square at x=50.
			int square = Math.Min(availableWidth, availableHeight);
			int x = (availableWidth - square) / 2;
			int y = (availableHeight - square) / 2;
			rect = new Rectangle(x, y, square, square); // Square

			ringMeter(e.Graphics, dataValue, minValue, maxValue, (short)rect.Left, (short)rect.Top, (short)(rect.Width / 2), "", 0);

			// DecimalPlaces can be as low as -6, so it is clamped to zero here to keep the format
			// specifier valid.
			string valueText = dataValue.ToString("F" + Math.Max(0, decimalPlaces));
			Font font = new Font(FontFamily.GenericSansSerif, 60, FontStyle.Regular);

			SizeF size = e.Graphics.MeasureString(valueText, font);
			float left = (ClientRectangle.Width - size.Width) / 2;
			float top = (ClientRectangle.Height - size.Height) / 2;
			using (Brush textBrush = new SolidBrush(valueTextColour))
				e.Graphics.DrawString(valueText, font, textBrush, new PointF(left, top));
			font.Dispose();

			// Label
			font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Regular);
			size = e.Graphics.MeasureString(label, font);

			left = (ClientRectangle.Width - size.Width) / 2;
			// The label sits 5 pixels above the bottom of the ring's square, inside the gap at the
			// foot of the ring.
			top = y + square - size.Height - 5;
			using (Brush textBrush = new SolidBrush(labelColour))
				e.Graphics.DrawString(label, font, textBrush, new PointF(left, top));
			font.Dispose();
		}
	}
}
