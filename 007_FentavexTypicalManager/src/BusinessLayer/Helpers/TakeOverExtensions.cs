/*
 * Resolves what a take-over attribute points at and reads its value from an owner. Kind turns the
 * take-over's ReferenceType into the name of an enum member, with the enum chosen by the
 * take-over's interface. Read then either looks up an attribute by definition id or reads a public
 * property whose name is built from that kind. The owner finders climb the TopAttributeContainer
 * chain through Walk until some container yields the wanted object.
 */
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
		/// <summary>
		/// This kind name switches Read from property lookup to attribute lookup.
		/// </summary>
		private const string AttributeKind = "Attribute";

		/// <summary>
		/// Only panel, project and product take-overs carry an attribute reference, so only they
		/// can show an attribute name. Every other take-over shows its kind, and an unset attribute
		/// shows as an empty string.
		/// </summary>
		public static string DisplayForTakeoverAttributeName(this IAttributeTakeOver attributeTakeOver) => attributeTakeOver switch
		{
			IAttributeTakeOverPanel x => Kind(x) == AttributeKind ? x.PanelAttribute?.Name ?? string.Empty : Kind(x),
			IAttributeTakeOverProject x => Kind(x) == AttributeKind ? x.ProjectAttribute?.Name ?? string.Empty : Kind(x),
			IAttributeTakeOverProduct x => Kind(x) == AttributeKind ? x.ProductAttribute?.Name ?? string.Empty : Kind(x),
			_ => Kind(attributeTakeOver),
		};

		/// <summary>
		/// The suffix is the AdditionalType value's text in brackets after a space, or empty when
		/// there is no value.
		/// </summary>
		public static string DisplayForTakeoverAttributeSuffix(this IAttributeTakeOver attributeTakeOver) => attributeTakeOver.AdditionalType.HasValue ? $" ({attributeTakeOver.AdditionalType})" : string.Empty;

		public static string GetElectricalLocation(this IAttributeTakeOverElectricalLocation attributeTakeOverElectricalLocation) => Kind(attributeTakeOverElectricalLocation);

		public static string GetLogicalLocation(this IAttributeTakeOverSoftwareLocation attributeTakeOverSoftwareLocation) => Kind(attributeTakeOverSoftwareLocation);

		/// <summary>
		/// An empty result means valid. The message appears only for the Attribute kind when no
		/// name shows, so for tag or structure take-overs, whose name is the kind itself, it never
		/// appears.
		/// </summary>
		public static string GetTakeOverNameValidationText(this IAttributeTakeOver attributeTakeOver) =>
			Kind(attributeTakeOver) == AttributeKind && attributeTakeOver.DisplayForTakeoverAttributeName().Length == 0 ? MessageCatalog.Lookup("The attribute to take over is not set") : string.Empty;

		public static string ValidateElectricalLocationAttribute(this IAttributeTakeOverElectricalLocation attributeTakeOverElectricalLocation) =>
			attributeTakeOverElectricalLocation.AttributeDefinitionId == Guid.Empty ? MessageCatalog.Lookup("The electrical location attribute is not set") : string.Empty;

		public static object DisplayForTakeoverAttributeValue(this IFentavexBase owner, IAttributeTakeOver attributeTakeOver) => Read(owner, attributeTakeOver);

		/// <summary>
		/// Convert.ToString turns a missing value into an empty string.
		/// </summary>
		public static string GetCharacteristicExtension(this ITag owner, IAttributeTakeOver attributeTakeOver) => Convert.ToString(Read(owner, attributeTakeOver));

		public static string LogicalLocationCharacteristics(this ISoftwareLocation owner, IAttributeTakeOver attributeTakeOver) => Convert.ToString(Read(owner, attributeTakeOver));

		public static object GetLogicalLocation(this ISoftwareLocation owner, IAttributeTakeOver attributeTakeOver) => Read(owner, attributeTakeOver);

		/// <summary>
		/// Reads from the owner's ElectricalLocation, not from the owner itself; a null owner gives
		/// null.
		/// </summary>
		public static string ElectricalLocationCharacteristics(this ITemplateElectrical owner, IAttributeTakeOver attributeTakeOver) => Convert.ToString(Read(owner?.ElectricalLocation, attributeTakeOver));

		public static object GetElectricalLocation(this ITemplateElectrical owner, IAttributeTakeOver attributeTakeOver) => Read(owner?.ElectricalLocation, attributeTakeOver);

		public static object GetOriginalTakeOverValue(this IFentavexBase owner, IAttributeTakeOver attributeTakeOver) => Read(owner, attributeTakeOver);

		public static IAttributeBase GetAttribute(this IAttributeContainer owner, Guid definitionId) => Find(owner?.Attributes, definitionId);

		/// <summary>
		/// Read calls this overload for any owner that is a Project, before it tries
		/// IAttributeContainer.
		/// </summary>
		public static IAttributeBase GetAttribute(this Project owner, Guid definitionId) => Find(owner?.Attributes, definitionId);

		public static object GetAttribute(this IAttributeContainer owner, IAttributeTakeOver attributeTakeOver) => Read(owner, attributeTakeOver);

		/// <summary>
		/// Takes the nearest container on the chain that is itself a structure node, or else the
		/// structure node of a product-relatable container's product.
		/// </summary>
		public static IProductStructureBase CurrentProductStructure(this IAttributeContainer attributeContainer) => Walk(attributeContainer, x => x as IProductStructureBase ?? (x as IProductRelatable)?.Product as IProductStructureBase);

		public static IProductStructureBase GetProductStructureBaseOwner(this IAttributeContainer attributeContainer) => attributeContainer.CurrentProductStructure();

		public static ITag Tag(this IAttributeContainer attributeContainer) => attributeContainer.CurrentProductStructure()?.Tag;

		public static ITag GetTagOwner(this IAttributeContainer attributeContainer) => attributeContainer.Tag();

		public static ITemplateElectrical GetTemplateElectrical(this IAttributeContainer attributeContainer) => Walk(attributeContainer, x => x as ITemplateElectrical ?? (x as ISelectionTypicalElectrical)?.TemplateElectrical);

		public static ITemplateElectrical GetElectricityCircuitOwner(this IAttributeContainer attributeContainer) => attributeContainer.GetTemplateElectrical();

		/// <summary>
		/// At each container the checks run in this order: the container itself, then a template's
		/// location, then a selection's template's location.
		/// </summary>
		public static ISoftwareLocation GetSoftwareLocation(this IAttributeContainer attributeContainer) => Walk(attributeContainer, x => x as ISoftwareLocation ?? (x as ITemplateSoftware)?.SoftwareLocation ?? (x as ISelectionTypicalSoftware)?.TemplateSoftware?.SoftwareLocation);

		public static ISoftwareLocation GetSoftwareLocationOwner(this IAttributeContainer attributeContainer) => attributeContainer.GetSoftwareLocation();

		public static ISoftwareLocation ScadaLocation(this IAttributeContainer attributeContainer) => attributeContainer.GetSoftwareLocation();

		private static T Walk<T>(IAttributeContainer e, Func<object, T> pick) where T : class
		{
			var seen = new HashSet<IAttributeContainer>();
			// seen stops the climb when a container repeats, so a cyclic TopAttributeContainer
			// chain ends with null instead of looping.
			for (var c = e; c != null && seen.Add(c); c = c.TopAttributeContainer)
			{
				var found = pick(c);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// The first attribute with the definition id wins; a null list gives null.
		/// </summary>
		private static IAttributeBase Find(IEnumerable<IAttributeBase> attributes, Guid definitionId) => attributes?.FirstOrDefault(a => a.DefinitionId == definitionId);

		/// <summary>
		/// The first interface arm that matches picks the enum, so an object implementing several
		/// interfaces is read as the earliest one. A number with no enum member prints as its
		/// digits.
		/// </summary>
		private static string Kind(IAttributeTakeOver attributeTakeOver) => attributeTakeOver switch
		{
			IAttributeTakeOverPanel _ => ((AttributePanelType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverProject _ => ((AttributeProjectType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverProduct _ => ((AttributeProductType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverTag _ => ((AttributeTagType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverProductStructure _ => ((AttributeProductStructureType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverSoftwareLocation _ => ((AttributeSoftwareLocationType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverElectricalLocation _ => ((AttributeElectricalLocationType)attributeTakeOver.ReferenceType).ToString(),
			IAttributeTakeOverCompanyStandard _ => ((AttributeCompanyStandardType)attributeTakeOver.ReferenceType).ToString(),
			_ => attributeTakeOver.ReferenceType.ToString(),
		};

		private static object Read(object owner, IAttributeTakeOver attributeTakeOver)
		{
			// A null owner, such as a missing electrical location, reads as null.
			if (owner == null) return null;
			var kind = Kind(attributeTakeOver);
			if (kind == AttributeKind)
				return (owner is Project p ? p.GetAttribute(attributeTakeOver.AttributeDefinitionId) : (owner as IAttributeContainer).GetAttribute(attributeTakeOver.AttributeDefinitionId))?.ValueAsText;
			var type = owner.GetType();
			// Property names are tried in this order, and the first public parameterless one wins.
			// For example, kind Name on an owner of type Panel tries Name, PanelName, TagName,
			// StructureName and ProductName.
			foreach (var name in new[] { kind, type.Name + kind, "Tag" + kind, "Structure" + kind, "Product" + kind })
			{
				var property = type.GetProperty(name);
				if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue(owner);
			}
			return null;
		}
	}
}
