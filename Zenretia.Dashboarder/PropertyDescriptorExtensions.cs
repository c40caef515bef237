using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace OrderedPropertyGrid
{
	public static class PropertyDescriptorExtensions
	{
		/// <summary>
		/// Sets the Browsable value that the property grid reads from the descriptor. A property
		/// with no [Browsable] of its own shares the one default attribute with every other, so the
		/// descriptor is given an attribute of its own; TypeDescriptor keeps the descriptor, so the
		/// value holds for the next grid that shows the type.
		/// </summary>
		public static void SetBrowseableAttribute(this PropertyDescriptor descriptor, bool browsable)
		{
			PropertyInfo array = typeof(MemberDescriptor).GetProperty("AttributeArray", BindingFlags.NonPublic | BindingFlags.Instance);
			Attribute[] attributes = (Attribute[])array.GetValue(descriptor, null);
			array.SetValue(descriptor, attributes.Where(a => !(a is BrowsableAttribute)).Concat(new Attribute[] { new BrowsableAttribute(browsable) }).ToArray(), null);
		}
	}
}
