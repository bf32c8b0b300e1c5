/*
 * Wraps a PropertyDescriptor so a property nested inside another object can be read and written
 * from the outer component. Each descriptor may have a parent descriptor, and every operation
 * first walks through the parent chain to reach the object that holds the property, then calls the
 * wrapped descriptor on that object.
 */
using System;
using System.ComponentModel;

namespace App
{
	public static partial class PropertyHelpers2
	{
		private partial class NestedPropertyDescriptor : PropertyDescriptor
		{
			/// <summary>
			/// The property acted on once the object holding it has been reached.
			/// </summary>
			private readonly PropertyDescriptor descriptor;

			/// <summary>
			/// Descriptor for the object that holds this property; when null, the property is read
			/// directly off the component passed in.
			/// </summary>
			private readonly NestedPropertyDescriptor parent;

			public override Type ComponentType
			{
				get
				{
					// Recurses up the parent chain, so the type reported is the component type of
					// the outermost descriptor.
					Type result = parent?.ComponentType;
					if (result == null)
					{
						result = descriptor.ComponentType;
					}
					return result;
				}
			}

			public override bool IsReadOnly => descriptor.IsReadOnly;

			public override Type PropertyType => descriptor.PropertyType;

			public override bool CanResetValue(object component)
			{
				if (parent != null)
				{
					component = parent.GetValue(component);
				}
				return descriptor.CanResetValue(component);
			}

			public override object GetValue(object component)
			{
				object target = component;
				// For a chain A then B, GetValue(root) asks the parent for root.A, then reads B
				// from that object.
				if (parent != null)
				{
					target = parent.GetValue(component);
				}
				return descriptor.GetValue(target);
			}

			public override void ResetValue(object component)
			{
				if (parent != null)
				{
					component = parent.GetValue(component);
				}
				descriptor.ResetValue(component);
				// Raised with the nested object, because component was replaced by the parent's
				// value above.
				OnValueChanged(component, EventArgs.Empty);
			}

			public override void SetValue(object component, object value)
			{
				object target = component;
				if (parent != null)
				{
					target = parent.GetValue(target);
				}
				descriptor.SetValue(target, value);
				// Raised with the outer component, not target, since component is never reassigned
				// here.
				OnValueChanged(component, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component)
			{
				if (parent != null)
				{
					component = parent.GetValue(component);
				}
				return descriptor.ShouldSerializeValue(component);
			}

			public override string ToString()
			{
				return base.Name;
			}
		}
	}
}
