using System;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;
using System.Drawing;

namespace Zenretia.Dashboarder
{
	/// <summary>
	/// A gauge tile that shows its channel as text only: the value large in the middle, the label
	/// small along the bottom. The value takes the colour of the last condition whose limit it
	/// reaches, as the ring and bar gauges do.
	/// </summary>
	public class TextGauge : GaugeBase
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = new Rectangle(ClientRectangle.Location, ClientSize);
			Brush backgroundBrush = highlighted ? new SolidBrush(Color.FromArgb(255, 17, 17, 34)) : new SolidBrush(BackColor);
			e.Graphics.FillRectangle(backgroundBrush, rect);

			Color cValue = valueColour;
			if (conditions != null)
			{
				foreach (ConditionalColourItem c in conditions)
				{
					if (dataValue >= c.Limit)
						cValue = c.Colour.ToColor();
				}
			}

			// The label takes the bottom quarter; the value is sized to the rest of the tile.
			int labelHeight = Math.Max(1, rect.Height / 4);
			Font font = new Font(FontFamily.GenericSansSerif, labelHeight * 0.6f, FontStyle.Regular, GraphicsUnit.Pixel);
			SizeF size = e.Graphics.MeasureString(label, font);
			e.Graphics.DrawString(label, font, new SolidBrush(labelColour), new PointF((rect.Width - size.Width) / 2, rect.Height - labelHeight));

			string valueText = dataValue.ToString("F" + Math.Max(0, decimalPlaces));
			font = new Font(FontFamily.GenericSansSerif, Math.Max(1, rect.Height - labelHeight) * 0.6f, FontStyle.Regular, GraphicsUnit.Pixel);
			size = e.Graphics.MeasureString(valueText, font);
			e.Graphics.DrawString(valueText, font, new SolidBrush(cValue), new PointF((rect.Width - size.Width) / 2, (rect.Height - labelHeight - size.Height) / 2));
		}
	}
}
