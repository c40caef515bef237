/*
 * Holds the state shared by gauge controls: colours, range, current value, precision, highlight
 * flag and label. Each setter stores its value and calls Refresh, so a derived OnPaint redraws
 * from these fields. The constructor supplies defaults and enables double buffering.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;
using System.Drawing;


namespace Zenretia.Dashboarder
{
	public class GaugeBase : Panel
	{
		protected ConditionalColourList conditions;
		public ConditionalColourList Conditions
		{
			get { return conditions; }
			set { conditions = value; Refresh(); }
		}

		protected Color labelColour;
		public Color LabelColour
		{
			get { return labelColour; }
			set { labelColour = value; Refresh(); }
		}

		protected Color valueColour;
		public Color ValueColour
		{
			get { return valueColour; }
			set { valueColour = value; Refresh(); }
		}

		protected Color valueTextColour;
		public Color ValueTextColour
		{
			get { return valueTextColour; }
			set { valueTextColour = value; Refresh(); }
		}

		protected double minValue;
		public double MinValue
		{
			get { return minValue; }
			set
			{
				// Refresh happens only on a real change. Changing the range does not re-clamp a
				// value that was already stored.
				if (minValue != value)
				{
					minValue = value;
					Refresh(); 
				}
			}
		}

		protected double maxValue;
		public double MaxValue
		{
			get { return maxValue; }
			set
			{
				if (maxValue != value)
				{
					maxValue = value;
					Refresh();
				}
			}
		}

		protected double dataValue;
		public double DataValue
		{
			get { return dataValue; }
			set
			{
				// The comparison uses the unclamped input. The stored value is held within
				// minValue..maxValue, so 150 becomes 100 with the default range.
				if (dataValue != value)
				{
					dataValue = Math.Min(maxValue, Math.Max(minValue, value));
					Refresh();
				}
			}
		}

		protected int decimalPlaces;
		public int DecimalPlaces
		{
			get { return decimalPlaces; }
			// Clamped to -6..6.
			set { decimalPlaces = Math.Min(6, Math.Max(-6, value)); Refresh(); }
		}

		protected bool highlighted;
		public bool Highlighted
		{
			get { return highlighted; }
			set
			{
				if (highlighted != value)
				{
					highlighted = value;
					Refresh();
				}
			}
		}

		protected string label = "---";
		public string Label
		{
			get { return label; }
			set { label = value; Refresh(); }
		}

		public void SetDataValue(double v)
		{
			DataValue = v;
			// This repaints even when the setter skipped because the value was unchanged.
			Refresh();
		}

		public GaugeBase()
		{
			BackColor = Color.Black;
			ValueColour = Color.Lime;
			Width = 100;
			Height = 100;
			// The fields are assigned directly, bypassing the setters' clamping and repaint.
			minValue = 0;
			maxValue = 100;
			dataValue = 123;
			DoubleBuffered = true;
		}
	}
}
