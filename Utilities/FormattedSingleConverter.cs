/*
 * Formats floats with a format string that is set per property through an attribute, and leaves
 * parsing and every other conversion to SingleConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Utilities
{
    /// <summary>
    /// The format a FormattedSingleConverter shows a float with, e.g. "F1".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FormattedSingleFormatStringAttribute : Attribute
    {
        public string FormatString { get; private set; }

        public FormattedSingleFormatStringAttribute(string formatString)
        {
            FormatString = formatString;
        }
    }

    /// <summary>
    /// Shows a float with its property's FormattedSingleFormatString and parses it back.
    /// </summary>
    public class FormattedSingleConverter : SingleConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The attribute is read from the property being converted. With no context, no
            // PropertyDescriptor or a non-string target, the base conversion applies.
            if (destinationType == typeof(string) && value is float && context != null && context.PropertyDescriptor != null)
            {
                FormattedSingleFormatStringAttribute format = context.PropertyDescriptor.Attributes[typeof(FormattedSingleFormatStringAttribute)] as FormattedSingleFormatStringAttribute;
                // With "F1", 3.14159f becomes "3.1". A null culture falls back to the current
                // culture, which sets the decimal separator.
                if (format != null)
                    return ((float)value).ToString(format.FormatString, culture ?? CultureInfo.CurrentCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
