using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Where a take-over attribute finds its source and how it names and reads the value there.
	/// The kind of value is the member of the attribute's reference enum; an <c>Attribute</c> kind reads
	/// the owner's attribute of the same definition, any other kind the owner's property of that name.
	/// </summary>
	internal static class TakeOverExtensions
	{
		private const string AttributeKind = "Attribute";

		public static string DisplayForTakeoverAttributeName(this IAttributeTakeOver e) => e switch
		{
			IAttributeTakeOverPanel x => Kind(x) == AttributeKind ? x.PanelAttribute?.Name ?? string.Empty : Kind(x),
			IAttributeTakeOverProject x => Kind(x) == AttributeKind ? x.ProjectAttribute?.Name ?? string.Empty : Kind(x),
			IAttributeTakeOverProduct x => Kind(x) == AttributeKind ? x.ProductAttribute?.Name ?? string.Empty : Kind(x),
			_ => Kind(e),
		};

		public static string DisplayForTakeoverAttributeSuffix(this IAttributeTakeOver e) => e.AdditionalType.HasValue ? $" ({e.AdditionalType})" : string.Empty;

		public static string GetElectricalLocation(this IAttributeTakeOverElectricalLocation e) => Kind(e);

		public static string GetLogicalLocation(this IAttributeTakeOverSoftwareLocation e) => Kind(e);

		public static string GetTakeOverNameValidationText(this IAttributeTakeOver e) =>
			Kind(e) == AttributeKind && e.DisplayForTakeoverAttributeName().Length == 0 ? MessageCatalog.Lookup("The attribute to take over is not set") : string.Empty;

		public static string ValidateElectricalLocationAttribute(this IAttributeTakeOverElectricalLocation e) =>
			e.AttributeDefinitionId == Guid.Empty ? MessageCatalog.Lookup("The electrical location attribute is not set") : string.Empty;

		public static object DisplayForTakeoverAttributeValue(this IFentavexBase owner, IAttributeTakeOver e) => Read(owner, e);

		public static string GetCharacteristicExtension(this ITag owner, IAttributeTakeOver e) => Convert.ToString(Read(owner, e));

		public static string LogicalLocationCharacteristics(this ISoftwareLocation owner, IAttributeTakeOver e) => Convert.ToString(Read(owner, e));

		public static object GetLogicalLocation(this ISoftwareLocation owner, IAttributeTakeOver e) => Read(owner, e);

		public static string ElectricalLocationCharacteristics(this ITemplateElectrical owner, IAttributeTakeOver e) => Convert.ToString(Read(owner?.ElectricalLocation, e));

		public static object GetElectricalLocation(this ITemplateElectrical owner, IAttributeTakeOver e) => Read(owner?.ElectricalLocation, e);

		public static object GetOriginalTakeOverValue(this IFentavexBase owner, IAttributeTakeOver e) => Read(owner, e);

		public static IAttributeBase GetAttribute(this IAttributeContainer owner, Guid definitionId) => Find(owner?.Attributes, definitionId);

		public static IAttributeBase GetAttribute(this Project owner, Guid definitionId) => Find(owner?.Attributes, definitionId);

		public static object GetAttribute(this IAttributeContainer owner, IAttributeTakeOver e) => Read(owner, e);

		public static IProductStructureBase CurrentProductStructure(this IAttributeContainer e) => Walk(e, x => x as IProductStructureBase ?? (x as IProductRelatable)?.Product as IProductStructureBase);

		public static IProductStructureBase GetProductStructureBaseOwner(this IAttributeContainer e) => e.CurrentProductStructure();

		public static ITag Tag(this IAttributeContainer e) => e.CurrentProductStructure()?.Tag;

		public static ITag GetTagOwner(this IAttributeContainer e) => e.Tag();

		public static ITemplateElectrical GetTemplateElectrical(this IAttributeContainer e) => Walk(e, x => x as ITemplateElectrical ?? (x as ISelectionTypicalElectrical)?.TemplateElectrical);

		public static ITemplateElectrical GetElectricityCircuitOwner(this IAttributeContainer e) => e.GetTemplateElectrical();

		public static ISoftwareLocation GetSoftwareLocation(this IAttributeContainer e) => Walk(e, x => x as ISoftwareLocation ?? (x as ITemplateSoftware)?.SoftwareLocation ?? (x as ISelectionTypicalSoftware)?.TemplateSoftware?.SoftwareLocation);

		public static ISoftwareLocation GetSoftwareLocationOwner(this IAttributeContainer e) => e.GetSoftwareLocation();

		public static ISoftwareLocation ScadaLocation(this IAttributeContainer e) => e.GetSoftwareLocation();

		private static T Walk<T>(IAttributeContainer e, Func<object, T> pick) where T : class
		{
			var seen = new HashSet<IAttributeContainer>();
			for (var c = e; c != null && seen.Add(c); c = c.TopAttributeContainer)
			{
				var found = pick(c);
				if (found != null) return found;
			}
			return null;
		}

		private static IAttributeBase Find(IEnumerable<IAttributeBase> attributes, Guid definitionId) => attributes?.FirstOrDefault(a => a.DefinitionId == definitionId);

		private static string Kind(IAttributeTakeOver e) => e switch
		{
			IAttributeTakeOverPanel _ => ((AttributePanelType)e.ReferenceType).ToString(),
			IAttributeTakeOverProject _ => ((AttributeProjectType)e.ReferenceType).ToString(),
			IAttributeTakeOverProduct _ => ((AttributeProductType)e.ReferenceType).ToString(),
			IAttributeTakeOverTag _ => ((AttributeTagType)e.ReferenceType).ToString(),
			IAttributeTakeOverProductStructure _ => ((AttributeProductStructureType)e.ReferenceType).ToString(),
			IAttributeTakeOverSoftwareLocation _ => ((AttributeSoftwareLocationType)e.ReferenceType).ToString(),
			IAttributeTakeOverElectricalLocation _ => ((AttributeElectricalLocationType)e.ReferenceType).ToString(),
			IAttributeTakeOverCompanyStandard _ => ((AttributeCompanyStandardType)e.ReferenceType).ToString(),
			_ => e.ReferenceType.ToString(),
		};

		private static object Read(object owner, IAttributeTakeOver e)
		{
			if (owner == null) return null;
			var kind = Kind(e);
			if (kind == AttributeKind)
				return (owner is Project p ? p.GetAttribute(e.AttributeDefinitionId) : (owner as IAttributeContainer).GetAttribute(e.AttributeDefinitionId))?.ValueAsText;
			var type = owner.GetType();
			foreach (var name in new[] { kind, type.Name + kind, "Tag" + kind, "Structure" + kind, "Product" + kind })
			{
				var property = type.GetProperty(name);
				if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue(owner);
			}
			return null;
		}
	}
}
