/*
 * Binds a product configuration element to an attribute so that the element's selected state reads
 * and writes that attribute's value. Reading needs the parent to be selected and compares the
 * attribute value with the element's own value attribute. Writing copies the element's value into
 * the attribute, or clears or negates it. The element is read-only when the attribute is
 * calculated by an expression or takes its value from a value set.
 */
#region using

using System;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

#endregion

namespace Fentavex.TypicalManager.Client.ClientEntity
{
	public sealed class ProductConfigurationProjectViewElement : ProductConfigurationBaseViewElement, IProductConfigurationProjectViewElement
	{
		private readonly IValueSetHelper fValueSetHelper;

		private readonly IAttributeBase fAttribute;
		IAttributeBase IProductConfigurationProjectViewElement.Attribute => fAttribute;

		public ProductConfigurationProjectViewElement(IProductConfigurationElement productConfigurationElement, IAttributeBase attribute, IValueSetHelper valueSetHelper)
			: base(productConfigurationElement)
		{
			attribute.AssureParameterNotNull("IAttributeBase");
			valueSetHelper.AssureParameterNotNull("IValueSetHelper");

			fAttribute = attribute;
			fValueSetHelper = valueSetHelper;
		}

		/// <summary>
		/// Built this way the element has no attribute, so ReadOnly is false and setting Selected
		/// does nothing.
		/// </summary>
		public ProductConfigurationProjectViewElement(Guid id, string name)
			: base(id, name)
		{ }

		protected override bool Selected
		{
			get { return GetSelected(); }
			set { SetSelected(value); }
		}

		protected override bool ReadOnly => fAttribute != null && IsAttributeValueForced();

		private bool IsAttributeValueForced()
		{
			if (!(fAttribute.IsCalculated() && fAttribute.Expression.IsNotNullNorEmpty()))
			{
				IAttributeBase attributeBase = fAttribute;
				return attributeBase != null && fValueSetHelper.HasValueFromValueSet(attributeBase);
			}

			// A calculated attribute with an expression has its value forced by the expression, so
			// the entry stays read-only.
			return true;
		}

		/// <summary>
		/// Selection here depends only on the attribute value, never on children.
		/// </summary>
		protected override bool IndirectSelect => false;

		private bool GetSelected()
		{
			// A root element counts as selected whatever its attribute holds.
			if (Parent == null)
				return true;

			return
				Parent.Selected &&
				AttributeValueEqualsElement();
		}

		private bool AttributeValueEqualsElement()
		{
			switch (fAttribute)
			{
				case IAttributeSelect selectAttribute:
					// A value that is not a bool, including null, never matches.
					if (!(selectAttribute.ValueAsObject is bool selectValue))
						return false;
					return ProductConfigurationElement.ValueAttribute.EqualsWithAttributeValue(selectValue);
				case IAttributeLookUp lookUpAttribute:
					return AttributeLookUpValueEqualsElement(lookUpAttribute);
				default:
					// Only select and look-up attributes can be compared; any other attribute kind
					// throws.
					throw new NotSupportedException();
			}
		}

		private bool AttributeLookUpValueEqualsElement(IAttributeLookUp attributeLookUp)
		{
			if (attributeLookUp.ValueAsObject != null)
				return ProductConfigurationElement.ValueAttribute.EqualsWithAttributeValue(attributeLookUp.ValueAsObject);

			// A look-up with no value matches only the element whose value text is empty.
			return ProductConfigurationElement.ValueAttribute.ValueAsText == string.Empty;
		}

		private void SetSelected(bool value)
		{
			if (fAttribute == null)
				return;

			switch (fAttribute)
			{
				case IAttributeSelect selectAttribute:
					// Selecting copies the element's value; deselecting writes its negation, so an
					// element valued true writes false, and the cast requires a bool value.
					object valueAttribute = value ? ProductConfigurationElement.ValueAttribute.ValueAsObject : !(bool)ProductConfigurationElement.ValueAttribute.ValueAsObject;
					selectAttribute.ValueAsObject = valueAttribute;
					break;
				default:
					// Deselecting clears the value; selecting copies the element's value only when
					// the attribute is editable and not read-only.
					if (value == false)
					{
						fAttribute.ValueAsObject = null;
					}
					else
					{
						if (fAttribute.IsEditable && !fAttribute.ReadOnly)
							fAttribute.ValueAsObject = ProductConfigurationElement.ValueAttribute.ValueAsObject;
					}
					break;
			}
		}
	}
}
