using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Rules and expression handling of attributes that their classes call as extensions.
	/// </summary>
	internal static class AttributeExtensions
	{
		// The stored flag: ReadOnly itself asks IsEditable, which asks this.
		public static bool CanDo_SetValue(this AttributeBase attributeBase) => !attributeBase.PersistentReadonly && !attributeBase.IsFormula();

		public static bool CanDo_SetReadonly(this AttributeBase attributeBase) => !attributeBase.IsDeleted;

		public static bool CanDo_SetDescription(this AttributeBase attributeBase) => attributeBase.IsRoot;

		public static bool CanDo_SetExpression(this AttributeBase attributeBase) => attributeBase.IsRoot || attributeBase.ValueSetAttribute != null;

		public static bool IsModifiable(AttributeBase attributeBase) => attributeBase.IsRoot;

		public static bool IsFormula(this IAttributeBase attributeBase) => !string.IsNullOrWhiteSpace(attributeBase.Expression);

		public static bool HasRelatedExpressionNames(this IAttributeBase attributeBase) => AttributeExtensionsRelatedAttributes.GetAttributesReferencingName(attributeBase).Any(x => x != attributeBase);

		public static bool IsEvaluationIgnored(IAttributeBase attributeBase) => attributeBase.ValueSetType == AttributeValueSetType.RelationTakeOverIgnoring;

		/// <summary>
		/// A root that derived attributes copy from counts as in use: derived attributes of its definition, found as
		/// ValidateRemove's relation check finds them (the provider's path through a Definition member names none
		/// that the attribute classes hold).
		/// </summary>
		public static bool GetInUseInfo(this AttributeBase attributeBase) => attributeBase.IsRoot && !attributeBase.IsNew && new XPQuery<AttributeBase>(attributeBase.Session, true).Any(a => !a.IsRoot && a.DefinitionId == Definition(attributeBase));

		public static ValidationResultDto GetNameValidationResultOnSave(this AttributeBase attributeBase)
		{
			if (string.IsNullOrWhiteSpace(attributeBase.Name)) return ValidationResultDto.Create(MessageCatalog.Lookup("The name of an attribute cannot be empty"));
			var twin = SameLibraryRoots(attributeBase).FirstOrDefault(x => x.Name == attributeBase.Name);
			return twin == null ? null : ValidationResultDto.Create(MessageCatalog.Lookup($"An attribute named {attributeBase.Name} exists already"));
		}

		public static ValidationResultDto GetCadFieldNameValidationResultOnSave(this AttributeBase attributeBase)
		{
			if (string.IsNullOrWhiteSpace(attributeBase.CadFieldName)) return null;
			var twin = SameLibraryRoots(attributeBase).FirstOrDefault(x => x.CadFieldName == attributeBase.CadFieldName);
			return twin == null ? null : ValidationResultDto.Create(MessageCatalog.Lookup($"The CAD field name {attributeBase.CadFieldName} is used by {twin.Name}"));
		}

		public static ValidationResultDto GetValidationDescription(this AttributeBase attributeBase) => null;

		public static ValidationResultDto GetGroupValidationResultOnSave(this AttributeBase attributeBase) => null;

		public static ValidationResultDto GetValidateLastModifyImplementation(this AttributeBase attributeBase) => null;

		public static ValidationResultDto GetExpressionValidation(this AttributeBase attributeBase) =>
			!attributeBase.IsFormula() || AttributeExtensionsExpression.EvaluateExpression(attributeBase, attributeBase.Expression) != null ? null
				: ValidationResultDto.Create(MessageCatalog.Lookup($"The expression {attributeBase.Expression} cannot be evaluated"));

		private static IEnumerable<AttributeBase> SameLibraryRoots(AttributeBase attributeBase) =>
			new XPCollection<AttributeBase>(attributeBase.Session, (CriteriaOperator)null).Where(x => x != attributeBase && x.IsRoot && !x.IsDeleted && x.RootLibraryId == attributeBase.RootLibraryId && Definition(x) != Definition(attributeBase));

		/// <summary>
		/// A root whose definition id is not assigned yet is its own definition (SetIsRoot).
		/// </summary>
		private static System.Guid Definition(AttributeBase attributeBase) => attributeBase.IsRoot && attributeBase.DefinitionId == System.Guid.Empty ? attributeBase.GlobalId : attributeBase.DefinitionId;

		/// <summary>
		/// A formula attribute takes the value its expression gives.
		/// </summary>
		public static void RefreshExpression(this AttributeBase e, bool includeRelated = true)
		{
			if (e.IsFormula()) e.ValueAsObject = AttributeExtensionsExpression.EvaluateExpression(e, e.Expression);
			if (includeRelated) e.ProcessRelatedAttributes();
		}

		public static void RefreshExpressionValues(this AttributeBase attributeBase, bool includeRelated, bool includeRelation)
		{
			attributeBase.RefreshExpression(includeRelated);
			if (includeRelation && attributeBase.HasRelation) AttributeRelationExtensions.RefreshAttributeBases(attributeBase.AttributeRelation);
		}

		public static void ReevaluateExpression(IAttributeBase attributeBase)
		{
			if (attributeBase is AttributeBase a) a.RefreshExpression(false);
		}

		public static void RefreshAttribute(IAttributeBase attributeBase)
		{
			if (attributeBase is AttributeBase a) a.SetChanged(nameof(IAttributeBase.ValueAsObject));
		}

		public static void Clear(IAttributeBase attributeBase) => attributeBase.ValueAsObject = null;

		public static void ValueAsObject(object attribute, object value) => AttributeValueAccess.SetValueAsObject(attribute, value);

		public static void SetValueAsObject(this AttributeBase attributeBase, object value) => AttributeValueAccess.SetValueAsObject(attributeBase, value);

		/// <summary>
		/// The product the attribute belongs to, found through its owner.
		/// </summary>
		public static IProduct GetProduct(this AttributeBase attributeBase) => attributeBase.GetOwner() switch
		{
			IProduct p => p,
			IProductRelatable r => r.Product,
			_ => null,
		};
	}

	/// <summary>
	/// Hands changes of root and derived objects to the copies that derive from them.
	/// </summary>
	internal static class DerivedAttributeResolver
	{
		private static IRootDerivedProvider Provider => ContextAccessor<ServiceHub>.Instance.DataService.RootDerivedProvider;

		public static IList GetDerivedObjects(IRootDerived root) => Provider.GetAllDerived(root) ?? new ArrayList();

		public static IList GetDerivedAttributes(IHierarchyNode node) => node is IRootDerived r ? GetDerivedObjects(r) : new ArrayList();

		public static void Modified(AttributeBase attribute, string member, object value, string changedName)
		{
			foreach (var derived in GetDerivedObjects(attribute).OfType<AttributeBase>())
			{
				derived.ClassInfo.FindMember(member)?.SetValue(derived, value);
				derived.SetChanged(changedName);
			}
		}

		public static void CascadeUpdate(IRootDerived item, string fieldName, object value, string propertyName) => Provider.SetProperty(item, fieldName, value, propertyName);

		public static void SetDerivedValue(IRootDerived item, string message, object value, string propertyName) => Provider.SetProperty(item, propertyName, value, propertyName);
	}

	internal static class RelationCollector
	{
		/// <summary>
		/// False, with the reason, while derived attributes of a relation still depend on the attribute.
		/// </summary>
		public static bool GetValidationDependentObject(IList<AttributeBase> dependents, out string message)
		{
			message = dependents.Count == 0 ? string.Empty : MessageCatalog.Lookup($"The attribute is used in the relations of {dependents.Count} attributes");
			return dependents.Count == 0;
		}
	}

	internal static class InstanceAttributeRemover
	{
		/// <summary>
		/// Deletes the values the instances keep for the attribute.
		/// </summary>
		public static void RemoveInstanceValues(AttributeBase attribute) =>
			attribute.Session.Delete(new XPCollection<InstanceAttributeDE>(attribute.Session, (CriteriaOperator)null).Where(e => e.AttributeBase == attribute).ToList());
	}

	internal static class ProductExtensions
	{
		/// <summary>
		/// A product whose I/O modules are all spare.
		/// </summary>
		public static bool IsSpareProduct(Product product) => product.ModuleIos.Count > 0 && product.ModuleIos.All(x => x.IsSpare);

		public static XPCollection<IoModuleLibrary> GetIoModuleLibraries(this Product product) =>
			new XPCollection<IoModuleLibrary>(product.Session, CriteriaOperator.Parse("Product = ?", product));

		/// <summary>
		/// Loads the collections that depend on the product, so that a copy or a delete finds them all.
		/// </summary>
		public static void MarkCollectionDependentAsPreserved(this Product product)
		{
			foreach (IList collection in new IList[] { product.ModuleIos, product.ModuleElectricals, product.ModuleLogicals, product.ModuleScadas, product.ModuleDocuments, product.SelectionProductInterfaces, product.AttributeRelations })
				_ = collection.Count;
		}

		public static string FullValidation(this Product product)
		{
			if (string.IsNullOrWhiteSpace(product.Id)) return MessageCatalog.Lookup("The id of a product cannot be empty");
			return product.IsRoot && new XPCollection<Product>(product.Session, (CriteriaOperator)null).Any(x => x != product && !x.IsDeleted && x.IsRoot && x.RootLibraryId == product.RootLibraryId && x.Id == product.Id)
				? MessageCatalog.Lookup($"A product with the id {product.Id} exists already") : string.Empty;
		}
	}

	internal static class RootDerivedChanges
	{
		/// <summary>
		/// Writes the field of a saved root and hands the new value to the objects derived from it.
		/// </summary>
		public static void SaveCopyWithNewValue(this IRootDerived rootDerived, string propertyName, object value, string fieldName)
		{
			var root = (FentavexBase)rootDerived;
			root.ClassInfo.FindMember(fieldName)?.SetValue(root, value);
			root.SetChanged(propertyName);
			ContextAccessor<ServiceHub>.Instance.DataService.RootDerivedProvider.SetProperty(rootDerived, fieldName, value, propertyName);
		}
	}

	/// <summary>
	/// Checks of a plug-in module setting. The tag list holds begin and end tag of the CAD field, the
	/// insertion point and the section start, in that order.
	/// </summary>
	internal static class PluginModuleSettingRules
	{
		public static string ValidateSourceModuleSettingNameCollision(this PluginModuleSetting e, string fileExtensions = null)
		{
			if (string.IsNullOrWhiteSpace(e.Name)) return MessageCatalog.Lookup("The name of a module setting cannot be empty");
			var extensions = Split(fileExtensions);
			var twin = new XPCollection<PluginModuleSetting>(e.Session, (CriteriaOperator)null).FirstOrDefault(x => x != e && !x.IsDeleted && x.Name == e.Name
				&& (extensions.Count == 0 || Split(x.FileExtensions).Intersect(extensions).Any()));
			return twin == null ? string.Empty : MessageCatalog.Lookup($"A module setting named {e.Name} exists already");
		}

		public static string ValidateCadFieldTagFilled(this PluginModuleSetting pluginModuleSetting, IReadOnlyList<string> tags) => PairFilled(tags, 0, "CAD field");

		public static string ValidateInsertionPointTagFilled(this PluginModuleSetting pluginModuleSetting, IReadOnlyList<string> tags) => PairFilled(tags, 2, "insertion point");

		public static string ValidateSectionStartTagFilled(this PluginModuleSetting pluginModuleSetting, IReadOnlyList<string> tags) => PairFilled(tags, 4, "section start");

		public static string ValidateSectionTagsMalformed(this PluginModuleSetting pluginModuleSetting, IReadOnlyList<string> tags) => PairDistinct(tags, 4, "section start");

		public static string ValidateInsertionPointEndMalformed(this PluginModuleSetting pluginModuleSetting, IReadOnlyList<string> tags) => PairDistinct(tags, 2, "insertion point");

		public static string ValidateCadFieldSubsetWithFileName(this PluginModuleSetting pluginModuleSetting, IReadOnlyList<string> tags) =>
			tags.Take(2).Any(t => !string.IsNullOrEmpty(t) && t.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
				? MessageCatalog.Lookup("The CAD field tags must be usable in a file name") : string.Empty;

		private static string PairFilled(IReadOnlyList<string> tags, int begin, string what) =>
			string.IsNullOrEmpty(tags[begin]) == string.IsNullOrEmpty(tags[begin + 1]) ? string.Empty : MessageCatalog.Lookup($"Both tags of the {what} must be filled");

		private static string PairDistinct(IReadOnlyList<string> tags, int begin, string what) =>
			!string.IsNullOrEmpty(tags[begin]) && tags[begin] == tags[begin + 1] ? MessageCatalog.Lookup($"The begin and end tag of the {what} must differ") : string.Empty;

		private static List<string> Split(string extensions) =>
			(extensions ?? string.Empty).Split(new[] { ';', ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().TrimStart('*', '.').ToLowerInvariant()).ToList();
	}

	internal static class AttributeFilterRules
	{
		public static string GetAttributeFilterNameValidationText(this AttributeFilter attributeFilter)
		{
			if (string.IsNullOrWhiteSpace(attributeFilter.Name)) return MessageCatalog.Lookup("The name of an attribute filter cannot be empty");
			return attributeFilter.CompanyStandard?.AttributeFilters.Any(x => x != attributeFilter && !x.IsDeleted && x.Name == attributeFilter.Name && x.Group == attributeFilter.Group && x.SubGroup == attributeFilter.SubGroup) == true
				? MessageCatalog.Lookup($"An attribute filter named {attributeFilter.Name} exists already in this group") : string.Empty;
		}

		public static string GetAttributeFilterGroupValidationText(this AttributeFilter attributeFilter) =>
			string.IsNullOrWhiteSpace(attributeFilter.Group) ? MessageCatalog.Lookup("The group of an attribute filter cannot be empty") : string.Empty;

		public static string GetAttributeFilterSubGroupValidationText(this AttributeFilter attributeFilter) =>
			!string.IsNullOrWhiteSpace(attributeFilter.SubGroup) && string.IsNullOrWhiteSpace(attributeFilter.Group) ? MessageCatalog.Lookup("A subgroup needs a group") : string.Empty;
	}

	internal static class InstanceProductFactory
	{
		public static InstanceProduct Create(InstanceProductDE dataEntity) => dataEntity == null ? null : new InstanceProduct(dataEntity.Product, dataEntity);

		public static InstanceProduct ToBusinessObject(this InstanceProductDE dataEntity) => Create(dataEntity);

		/// <summary>
		/// A copy of the instance data for the copy of its owner.
		/// </summary>
		public static InstanceProductDE ReCreateAlsoUpdateRelation(this InstanceProductDE dataEntity, ITransferInfo transferInfo) => InstanceProductCopier.Copy(dataEntity, transferInfo);
	}

	internal static class TakeOverRefresh
	{
		/// <summary>
		/// Marks whether the take-over value counts as initialized; with forget the last value is dropped, so that the next one refreshes.
		/// </summary>
		public static void SetRefreshFlag(this IAttributeTakeOver attributeTakeOver, bool initialized, bool forget)
		{
			attributeTakeOver.ValueInitialized = initialized;
			if (forget) attributeTakeOver.PreviousValue = null;
		}
	}

	/// <summary>
	/// The value an instance has while it keeps none of its own: its definition's value.
	/// </summary>
	internal static class DefinitionValues
	{
		public static bool? GetAsBool(this IAttributeSelect attributeSelect, InstanceProductDE instance) => attributeSelect?.Value;

		public static string GetAsString(this IAttributeText attributeText, InstanceProductDE instance) => attributeText?.Value;

		public static double? GetAsDecimal(this IAttributeNumeric attributeNumeric, InstanceProductDE instance) => attributeNumeric?.Value;

		public static System.Tuple<Article, int> GetAsArticle(this IAttributeArticle e, InstanceProductDE instance) => System.Tuple.Create(e?.Article as Article, e?.Count ?? 0);

		public static System.Guid? GetAsLookUpItem(this IAttributeLookUp attributeLookUp, InstanceProductDE instance) => attributeLookUp?.SelectedItemId;
	}

	internal static class HardwareProductNames
	{
		public static string GetDefaultModuleName(this HardwareProduct hardwareProduct) => hardwareProduct.Product?.Name ?? string.Empty;
	}

	internal static class InstanceProductCopier
	{
		/// <summary>
		/// A deep copy made through the copy constructor, so that no two products share one instance.
		/// </summary>
		public static InstanceProductDE Copy(InstanceProductDE source, ITransferInfo transferInfo) =>
			source == null ? null : new InstanceProductDE(source.Session, source, transferInfo);
	}

	internal static class ProjectProductValidator
	{
		public static ValidationResultDto Validate(ProjectProduct projectProduct, string propertyName) =>
			propertyName == nameof(ProjectProduct.Project) && projectProduct.Project == null ? ValidationResultDto.Create(MessageCatalog.Lookup(Resources.ErrorProjectParentProjectIdCantBeNull)) : null;
	}

	internal static class FentavexAdmin
	{
		/// <summary>
		/// A root document type needs a name no other root of its library has.
		/// </summary>
		public static string GetRootObjectDuplicatedValidation(DocumentType documentType) =>
			documentType.IsRoot && new XPCollection<DocumentType>(documentType.Session, (CriteriaOperator)null).Any(x => x != documentType && !x.IsDeleted && x.IsRoot && x.RootLibraryId == documentType.RootLibraryId && x.Name == documentType.Name)
				? MessageCatalog.Lookup($"A document type named {documentType.Name} exists already") : string.Empty;
	}

	internal static class TemplateSoftwareTransfer
	{
		/// <summary>
		/// A copy of the template through the copy constructor of its own class.
		/// </summary>
		public static TemplateSoftware CreateCopy(Session session, TemplateSoftware source, ITransferInfo transferInfo) =>
			(TemplateSoftware)System.Activator.CreateInstance(source.GetType(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { session, source, transferInfo }, null);
	}

	internal static class TypicalVariableLookup
	{
		public static ITypicalVariable GetTypicalVariableByName(this ISelectionTypicalBase selectionTypicalBase, string name) => selectionTypicalBase.TypicalVariables.FirstOrDefault(v => v.Name == name);

		/// <summary>
		/// A variable without a value of its own gives its default.
		/// </summary>
		public static string GetTypicalVariableValue(this ISelectionTypicalBase selectionTypicalBase, ITypicalVariable variable) => (variable as TypicalVariable)?.Default ?? string.Empty;
	}

	internal static class LinkAccessRules
	{
		/// <summary>
		/// True for an owner; a linked item must also record that owner as its owner.
		/// </summary>
		public static bool IsOwnerOf(ILinkedOwner owner, object item) => owner != null && (!(item is ILinked linked) || linked.OwnerDefinitionId == owner.DefinitionId);

		/// <summary>
		/// A location may go under any parent but itself and the locations below it.
		/// </summary>
		public static bool CanLink(ILinkedOwner parent, ILinked child)
		{
			for (var owner = parent; owner != null; owner = (owner as ILinked)?.GetOwner())
				if (ReferenceEquals(owner, child)) return false;
			return true;
		}
	}

	internal static class LinkedHelpers
	{
		/// <summary>
		/// Takes a linked object out of its owner.
		/// </summary>
		public static void Detach(ILinked linked)
		{
			var owner = linked.GetOwner();
			if (owner != null) ContextAccessor<ServiceHub>.Instance.LinkerService.InternalUnLink(owner, linked);
		}
	}

	internal static class DocumentValidation
	{
		public static string ValidateName(Document document) =>
			string.IsNullOrWhiteSpace(document.Name) ? MessageCatalog.Lookup("The name of a document cannot be empty")
			: document.Project?.Documents.Any(x => x != document && !x.IsDeleted && x.Name == document.Name) == true ? MessageCatalog.Lookup($"A document named {document.Name} exists already") : string.Empty;

		public static string ValidateUserName(Document document) => string.IsNullOrWhiteSpace(document.UserName) ? MessageCatalog.Lookup("The user of a document cannot be empty") : string.Empty;
	}

	internal static class ValidationMessages
	{
		public static string ValidateName(LocationFormatLevelBase locationFormatLevelBase) => string.IsNullOrWhiteSpace(locationFormatLevelBase.Name) ? MessageCatalog.Lookup("The name cannot be empty") : string.Empty;

		public static string ValidateDescription(LocationFormatLevelBase locationFormatLevelBase) => string.IsNullOrWhiteSpace(locationFormatLevelBase.Description) ? MessageCatalog.Lookup("The description cannot be empty") : string.Empty;
	}

	internal static partial class AppServices
	{
		internal static class ValidationMessages
		{
			public static string Validate(DocumentLocation documentLocation) => string.IsNullOrWhiteSpace(documentLocation.Name) ? MessageCatalog.Lookup("The name of a document location cannot be empty") : string.Empty;
		}
	}
}
