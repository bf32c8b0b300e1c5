using System.ComponentModel;

namespace App
{
	public static partial class PropertyHelpers2
	{
		private partial class NestedPropertyDescriptor
		{
			/// <summary>
			/// A property reached through parent; its name is the dotted path, e.g. "Panel.Name".
			/// </summary>
			public NestedPropertyDescriptor(PropertyDescriptor descriptor, NestedPropertyDescriptor parent)
				: base(parent == null ? descriptor.Name : parent.Name + "." + descriptor.Name, null)
			{
				this.descriptor = descriptor;
				this.parent = parent;
			}
		}
	}
}
