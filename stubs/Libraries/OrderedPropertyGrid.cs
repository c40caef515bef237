// Stand-in for the OrderedPropertyGrid library: a PropertyOrder attribute on properties, and a
// TypeConverter that hands a PropertyGrid the properties of an object in that order.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OrderedPropertyGrid
{
    /// <summary>
    /// Where a property stands in a property grid: lower numbers first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public int Order { get; private set; }

        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }
    }

    /// <summary>
    /// Gives the properties sorted by their PropertyOrder (properties without one come last), and
    /// by name where the order is the same.
    /// </summary>
    public class PropertySorter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes, true);
            List<PropertyDescriptor> sorted = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in properties)
                sorted.Add(property);
            sorted.Sort(delegate(PropertyDescriptor a, PropertyDescriptor b)
            {
                int compare = OrderOf(a).CompareTo(OrderOf(b));
                return compare != 0 ? compare : String.Compare(a.Name, b.Name, StringComparison.Ordinal);
            });
            string[] names = new string[sorted.Count];
            for (int i = 0; i < sorted.Count; i++)
                names[i] = sorted[i].Name;
            return properties.Sort(names);
        }

        private static int OrderOf(PropertyDescriptor property)
        {
            PropertyOrderAttribute order = property.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
            return order != null ? order.Order : int.MaxValue;
        }
    }
}
