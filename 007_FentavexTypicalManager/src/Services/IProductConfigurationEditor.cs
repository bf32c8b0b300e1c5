/*
 * Edits a product configuration as a tree of elements. Elements are created for an attribute and
 * value, either directly or beneath a parent element, then listed as children, moved next to a
 * sibling, or removed in batches. Each action has a matching check: CanMoveElement takes the same
 * two arguments as MoveElement, so it can be asked first. IsValidForPath, CanApplyToBases and
 * IsAttributeAllowed test an element against a path of base objects or an attribute within a given
 * configuration.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
public interface IProductConfigurationEditor
	{
	IProductConfigurationElement CreateElementForAttribute(IProductConfiguration siblingProductConfiguration,IAttributeBase parentAttribute,object parentValue);
	/// <summary>
	/// Unlike CreateElementForAttribute, this also takes the parent element, besides the attribute
	/// and value.
	/// </summary>
	IProductConfigurationElement CreateChildElement(IProductConfiguration siblingProductConfiguration,IProductConfigurationElement parentElement,IAttributeBase parentAttribute,object parentValue);
	bool IsValidForPath(IProductConfigurationElement productConfigurationElement,IEnumerable<IFentavexBase> path,IProductConfiguration configurationCreationContext);
	bool CanMoveElement(IProductConfigurationElement productConfigurationElement,IProductConfigurationElement siblingProductConfigurationElement);
	bool CanApplyToBases(IProductConfigurationElement productConfigurationElement,IEnumerable<IFentavexBase> path,IProductConfiguration configurationCreationContext);
	void MoveElement(IProductConfigurationElement productConfigurationElement,IProductConfigurationElement siblingProductConfigurationElement);
	void RemoveElements(IProductConfiguration configurationCreationContext,IEnumerable<IProductConfigurationElement> selectionItems);
	bool IsAttributeAllowed(IProductConfigurationElement productConfigurationElement,IAttributeBase siblingAttribute,IProductConfiguration configurationCreationContext);
	IEnumerable<IProductConfigurationElement> GetChildElements(IProductConfiguration configurationCreationContext,IProductConfigurationElement parentElement,IAttributeBase parentAttribute);
	/// <summary>
	/// Returns true only when every item in the sequence lies within the given element.
	/// </summary>
	/// <summary>
	/// True when none of the other siblings holds the same attribute with the same value as the element.
	/// </summary>
	bool IsUniqueComposition(IProductConfigurationElement productConfigurationElement,IEnumerable<IProductConfigurationElement> siblings);
	bool ContainsAllElements(IProductConfigurationElement productConfigurationElement,IEnumerable<IProductConfigurationElement> items);
	/// <summary>
	/// Values come back as plain objects, so callers must cast them to the attribute's own value
	/// type.
	/// </summary>
	IEnumerable<object> GetAttributeValues(IAttributeBase attributeBase);
	}
}
