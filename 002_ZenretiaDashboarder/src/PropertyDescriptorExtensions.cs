using System.ComponentModel;
using System.Reflection;

namespace OrderedPropertyGrid
{
	public static class PropertyDescriptorExtensions
	{
		/// <summary>
		/// Sets the Browsable value that the property grid reads from the descriptor's attribute.
		/// The attribute keeps it in a private field: "browsable" in .NET, the property's backing
		/// field in Mono.
		/// </summary>
		public static void SetBrowseableAttribute(this PropertyDescriptor descriptor, bool browsable)
		{
			BrowsableAttribute attribute = (BrowsableAttribute)descriptor.Attributes[typeof(BrowsableAttribute)];
			FieldInfo field = typeof(BrowsableAttribute).GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance)
				?? typeof(BrowsableAttribute).GetField("<Browsable>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
			field.SetValue(attribute, browsable);
		}
	}
}
