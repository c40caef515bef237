using System;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;
using System.Drawing;

namespace Zenretia.Dashboarder
{
	/// <summary>
	/// One row of the "Text max values" page: the channel label on the left and its value on the
	/// right, both in the control's Font. The value is coloured by the conditions like the other
	/// gauges.
	/// </summary>
	public class TextMaxValue : GaugeBase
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

			SizeF size = e.Graphics.MeasureString(label, Font);
			e.Graphics.DrawString(label, Font, new SolidBrush(labelColour), new PointF(2, (rect.Height - size.Height) / 2));

			string valueText = dataValue.ToString("F" + Math.Max(0, decimalPlaces));
			size = e.Graphics.MeasureString(valueText, Font);
			e.Graphics.DrawString(valueText, Font, new SolidBrush(cValue), new PointF(rect.Width - size.Width - 2, (rect.Height - size.Height) / 2));
		}
	}
}
