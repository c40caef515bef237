/*
 * Stores a curve as an array of points and supplies a modal property-grid editor for it. When a
 * curve property is edited, ScaleCurveEditor gets the Windows Forms editor service. If the current
 * value has fewer than two points, it builds a two-point default curve from the owning
 * ADCDefinition's scale range. It then passes the points to ScaleCurveForm. On OK it copies the
 * form's min and max back to the definition, wraps the returned points in a new ScaleCurve and
 * raises a property change; otherwise the incoming value is returned as it was.
 */
namespace Zenretia.Config
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Windows.Forms.Design.Behavior;
    // Zenretia namespace
    using Zenretia;

    [Serializable] public class ScaleCurve
    {
        /// <summary>
        /// Only the array-copying constructor applies this cap; the other constructors and the
        /// Points setter accept any length.
        /// </summary>
        public const int NUM_SCALE_POINTS = 10;
        public PointF[] Points { get; set; }
        public int NumPoints
        {
            get
            {
                return ((Points != null) ? Points.Length : 0);
            }
        }
        // Default constructor
        public ScaleCurve()
        {
            Points = new PointF[2];
            Points[0].X = 0;
            Points[0].Y = 0;
            Points[1].X = 1023;
            Points[1].Y = 100;
        }
        public ScaleCurve(int n)
        {
            Points = new PointF[n];
        }
        public ScaleCurve(float minX, float minY, float maxX, float maxY)
        {
            Points = new PointF[2];
            Points[0].X = minX;
            Points[0].Y = minY;
            Points[1].X = maxX;
            Points[1].Y = maxY;
        }
        public ScaleCurve(PointF[] p)
        {
            // At most NUM_SCALE_POINTS entries are copied, so a 12-point array keeps only its
            // first 10; a null p throws here.
            int n = p.Length;
            n = Math.Min(n, NUM_SCALE_POINTS);
            Points = new PointF[n];
            for (int i = 0; i < n; i++)
            {
                Points[i] = p[i];
            }
        }
        public override string ToString()
        {
            return "[Curve]";
        }

        /// <summary>
        /// Raises each Y to at least minimumValue and leaves X alone; with 5, Y values 2 and 8
        /// become 5 and 8.
        /// </summary>
        public void LimitMin(float minimumValue)
        {
            for (int i = 0; i < Points.Length; i++)
            {
                Points[i] = new PointF(Points[i].X, Math.Max(Points[i].Y, minimumValue));
            }
        }

        /// <summary>
        /// Mirror of LimitMin: caps each Y at maximumValue.
        /// </summary>
        public void LimitMax(float maximumValue)
        {
            for (int i = 0; i < Points.Length; i++)
            {
                Points[i] = new PointF(Points[i].X, Math.Min(Points[i].Y, maximumValue));
            }
        }
    }

    public class ScaleCurveEditor : UITypeEditor
    {
        /// <summary>
        /// Kept between calls, so when a later provider is null the previously fetched service is
        /// used.
        /// </summary>
        private IWindowsFormsEditorService service;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
                service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (service != null)
            {
                // Create the custom form
                ScaleCurveForm form = new ScaleCurveForm();

                ADCDefinition def = context.Instance as ADCDefinition;
                string title = String.Format("{0} {1}", def.Label, context.PropertyDescriptor.DisplayName);
                ScaleCurve curve = value as ScaleCurve;
                // A missing or one-point curve becomes a line from (0, MinScale) to an X end of
                // 1023 when Settings.ShowRawADC is set, or 5000 otherwise, at MaxScale.
                if (curve == null || curve.NumPoints < 2)
                {
                    if (Settings.ShowRawADC)
                    {
                        curve = new ScaleCurve(0, def.MinScale, 1023, def.MaxScale);
                    }
                    else
                    {
                        curve = new ScaleCurve(0, def.MinScale, 5000, def.MaxScale);
                    }
                }
                PointF[] p = curve.Points;

                form.DecimalPlaces = def.DecimalPlaces;
                form.MinValue = def.MinScale;
                form.MaxValue = def.MaxScale;
                // Only an OK result writes back, and the new ScaleCurve built from form.Value
                // keeps at most NUM_SCALE_POINTS points.
                if (form.Show(def, title, p) == DialogResult.OK)
                {
                    def.MinScale = form.MinValue;
                    def.MaxScale = form.MaxValue;
                    value = new ScaleCurve(form.Value);
                    def.DoPropertyChanged(context.PropertyDescriptor.Name);
                }
                // Runs whether or not the dialog was accepted.
                form.Dispose();
            }
            return value;
        }
    }
}
