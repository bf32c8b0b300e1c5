using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ProductConfigurationHelpers
	{
		/// <summary>
		/// The product, its attributes, its modules with their attributes and its product interfaces.
		/// </summary>
		public static IEnumerable<object> GetHierarchyItems(this IProduct product)
		{
			var modules = product.ModuleIos.Cast<IModuleBase>().Concat(product.ModuleElectricals).Concat(product.ModuleDocuments)
				.Concat(product.ModuleLogicals).Concat(product.ModuleScadas).ToList();
			return new object[] { product }.Concat(product.Attributes).Concat(modules)
				.Concat(modules.OfType<IAttributeContainer>().SelectMany(m => m.Attributes)).Concat(product.SelectionProductInterfaces);
		}

		/// <summary>
		/// Every value of every composition of the product's configuration names an attribute of the product.
		/// </summary>
		public static bool IsConfigurationValid(this IProduct product)
		{
			var configuration = product.ProductConfiguration;
			if (configuration == null) return true;
			var ids = new HashSet<Guid>(product.GetHierarchyItems().OfType<IAttributeBase>().Select(a => a.DefinitionId));
			return configuration.ProductConfigurationCompositions.SelectMany(c => c.ProductConfigurationValues).All(v => ids.Contains(v.DefinitionId));
		}

		public static bool In<T>(this T value, params T[] values) => values.Contains(value);

		/// <summary>
		/// How many attributes an attribute's value depends on: none for a plain value, else one more than the attributes its expression names.
		/// </summary>
		public static int GetComplexity(this IAttributeBase attribute) =>
			attribute.IsFormula() ? 1 + AttributeExtensionsRelatedAttributes.GetAttributesReferencingName(attribute).Count() : 0;

		/// <summary>
		/// The module that holds a selected typical.
		/// </summary>
		public static object GetSelectionTypical(this IInstanceSelectionTypical typical) => (typical as ILinked)?.GetOwner();
	}
}
