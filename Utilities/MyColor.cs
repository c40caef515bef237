/*
 * Keeps a colour as three integers so it can be stored and edited in a property grid. Alpha is not
 * kept, so every colour comes back opaque. MyColorEditor edits the colour through the standard
 * colour dialog and paints its swatch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// A colour that the XML serializer can keep: red, green and blue as plain properties.
    /// </summary>
    [Serializable]
    public class MyColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }

        /// <summary>
        /// The XML serializer needs this parameterless constructor to create the object before it
        /// sets Red, Green and Blue.
        /// </summary>
        public MyColor()
        {
        }

        public MyColor(Color colour)
            : this(colour.R, colour.G, colour.B)
        {
        }

        public MyColor(int red, int green, int blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        /// <summary>
        /// Color.FromArgb unpacks the four bytes and the alpha byte is dropped, so a
        /// half-transparent red gives 255, 0, 0.
        /// </summary>
        public MyColor(int argb)
            : this(Color.FromArgb(argb))
        {
        }

        public Color ToColor()
        {
            // Color.FromArgb throws ArgumentException when a component lies outside 0 to 255.
            return Color.FromArgb(Red, Green, Blue);
        }

        public override bool Equals(object obj)
        {
            MyColor other = obj as MyColor;
            return other != null && other.Red == Red && other.Green == Green && other.Blue == Blue;
        }

        public override int GetHashCode()
        {
            // Equal components give equal ARGB values, so the hash agrees with Equals.
            return ToColor().ToArgb();
        }

        public static bool operator ==(MyColor a, MyColor b)
        {
            // Two nulls are equal, and null never equals an instance.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(MyColor a, MyColor b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return String.Format("{0}, {1}, {2}", Red, Green, Blue);
        }
    }

    /// <summary>
    /// Edits a MyColor in a property grid with the colour dialog, and paints its swatch.
    /// </summary>
    public class MyColorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MyColor colour = value as MyColor;
            using (ColorDialog dlg = new ColorDialog())
            {
                if (colour != null)
                    dlg.Color = colour.ToColor();
                if (dlg.ShowDialog() == DialogResult.OK)
                    return new MyColor(dlg.Color);
            }
            // On cancel the value passed in is returned, so the property is left unchanged.
            return value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            MyColor colour = e.Value as MyColor;
            // A null value paints no swatch.
            if (colour == null)
                return;
            using (SolidBrush brush = new SolidBrush(colour.ToColor()))
                e.Graphics.FillRectangle(brush, e.Bounds);
        }
    }
}
