/*
 * Declares the contracts for attribute objects and for the lists, filters, groups and relations
 * around them, with no behavior of its own. IAttributeBase is the common root: the attribute kinds
 * here (article, numeric, text, select, look-up, definition and take-over library) extend it
 * directly, and count, identifier, panel, product, project and IO extend it through
 * IAttributeTakeOver. Through IAttributeValue each attribute exposes one value as a number, as
 * text and as an object. Relations tie attributes together, because IAttributeBase is an
 * IAttributeRelatable and IAttributeRelation lists relatable attributes and names its source and
 * value attributes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Attribute
{
    /// <summary>
    /// Count is the only settable member here; PersistentCount and PersistentArticle have the same
    /// types as Count and Article but are read-only.
    /// </summary>
    public interface IAttributeArticle : IAttributeBase
    {
        int Count { get; set; }
        IArticle Article { get; }
        int PersistentCount { get; }
        IArticle PersistentArticle { get; }
    }

    /// <summary>
    /// Extends nine interfaces, including INotifyPropertyChanged and IAttributeValue; ILinked and
    /// ISequenceNumber also come in through IAttributeRelatable, and listing them twice has no
    /// effect in C#.
    /// </summary>
    public interface IAttributeBase : IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, ISelectable, IAttributeRelatable, ILinked, ISequenceNumber, IAttributeValue
    {
        string CadFieldName { get; }
        string Description { get; }
        string Group { get; }
        /// <summary>
        /// Expression is the only settable property declared on this interface; ValueAsObject,
        /// inherited from IAttributeValue, is the other property with a setter.
        /// </summary>
        string Expression { get; set; }
        bool ReadOnly { get; }
        bool IsEditable { get; }
        bool IsRoot { get; }
        bool IsValueSetKeyAttribute { get; }
        /// <summary>
        /// The attribute's definition is configured in a value set config.
        /// </summary>
        bool CanBeValueSetAttribute { get; }
        bool InUse { get; }
        bool Enabled { get; }
        AttributeValueSetType ValueSetType { get; }
        AttributeType AttributeType { get; }
        /// <summary>
        /// False when the attribute is read-only in the project.
        /// </summary>
        bool AttributeIsChangeable { get; }
        string TypeAsString { get; }
        System.Guid RootLibraryId { get; }
        System.Guid DefinitionId { get; }
        /// <summary>
        /// Nullable, so an attribute can carry no relation id at all, separate from the HasRelation
        /// flag on IAttributeRelatable.
        /// </summary>
        int? AttributeRelationId { get; }
        IModuleBase Module { get; }
        IAttributeRelation AttributeRelationValue { get; }
        IEnumerable<IValueSetConfigAttribute> ValueSetConfigAttributes { get; }
        void Remove();
    }

    public interface IAttributeContainer
    {
        /// <summary>
        /// Refers to one TopAttributeContainer and a mutable list of BottomAttributeContainers, all
        /// of this same interface, so containers can be chained to each other in both directions.
        /// </summary>
        IAttributeContainer TopAttributeContainer { get; }
        IList<IAttributeContainer> BottomAttributeContainers { get; }
        IEnumerable<IAttributeBase> Attributes { get; }
    }

    public interface IAttributeCount : IAttributeTakeOver, IFilterable
    {
        /// <summary>
        /// Typed as object, sitting beside the ValueType and MainType enums.
        /// </summary>
        object CountValue { get; }
        AttributeCountValueType ValueType { get; }
        AttributeCountMainType MainType { get; }
    }

    public interface IAttributeDefinitionBase : IAttributeBase
    {
        ICompanyStandard CompanyStandard { get; }
        /// <summary>
        /// Description is read-only on IAttributeBase, so SetDescription is the write path this
        /// interface adds.
        /// </summary>
        void SetDescription(string description);
    }

    /// <summary>
    /// A filter reaches attributes only through its AttributeFilterLinks; each IAttributeFilterLink
    /// refers back to one filter and to one attribute.
    /// </summary>
    public interface IAttributeFilter : IFentavexOid, ISequenceNumber
    {
        string Name { get; }
        string Description { get; }
        string Group { get; }
        string SubGroup { get; }
        System.Guid OwnerDefinitionId { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<IAttributeFilterLink> AttributeFilterLinks { get; }
    }

    public interface IAttributeFilterLink : IFentavexOid, ISequenceNumber
    {
        IAttributeFilter AttributeFilter { get; }
        IAttributeBase Attribute { get; }
    }

    public interface IAttributeGroup : IFentavexOid, ISequenceNumber, ICopyable, ILinked, ILinkedOwner, IRemovable
    {
        string Name { get; }
        ICompanyStandard CompanyStandard { get; set; }
    }

    public interface IAttributeIdentifier : IAttributeTakeOver
    {
        string IdentityValue { get; }
    }

    /// <summary>
    /// Refers to its list and selection both by Guid (LookUpListDefinitionId, SelectedItemId) and
    /// by object (LookUpList, SelectedItem); AllowedLookUpValues wraps items in
    /// IAllowedLookUpValue, while AllowedLookUpListItems gives the ILookUpListItem objects
    /// directly.
    /// </summary>
    public interface IAttributeLookUp : IAttributeBase
    {
        System.Guid LookUpListDefinitionId { get; }
        System.Guid SelectedItemId { get; }
        IAttributeLookUpItemList LookUpList { get; }
        ILookUpListItem SelectedItem { get; }
        string SelectionListValueDescription { get; }
        IEnumerable<IAllowedLookUpValue> AllowedLookUpValues { get; }
        IEnumerable<ILookUpListItem> AllowedLookUpListItems { get; }
    }

    public interface IAttributeLookUpItemList : IFentavexOid, ISequenceNumber, ILinked, ILinkedOwner, ICopyable
    {
        string Name { get; }
        string TypeAsString { get; }
        string UnitAsString { get; }
        bool InUse { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<ILookUpListItem> ListItems { get; }
        /// <summary>
        /// A mutable list of strings beside the read-only ListItems; ListItemById looks up by Guid
        /// and ListItemByValue by string.
        /// </summary>
        IList<string> ListValues { get; }
        ILookUpListItem ListItemById(System.Guid id);
        ILookUpListItem ListItemByValue(string value);
    }

    public interface IAttributeLookUpItemListNumeric : IAttributeLookUpItemList
    {
        IEnumerable<INumericAttributeLookUpItemValue> NumericAttributeLookUpItemValues { get; }
        /// <summary>
        /// Settable here, while UnitAsString from the base list interface is read-only.
        /// </summary>
        string Unit { get; set; }
    }

    public interface IAttributeLookUpItemListText : IAttributeLookUpItemList
    {
        IEnumerable<ITextAttributeLookUpItemValue> TextAttributeLookUpItemValues { get; }
    }

    public interface IAttributeNumeric : IAttributeBase
    {
        double? Value { get; }
    }

    public interface IAttributeRelatable : ILinked, ISequenceNumber
    {
        bool HasRelation { get; }
        string Name { get; }
        IAttributeBase AttributeRelationValueAttribute { get; }
        IAttributeRelation AttributeRelation { get; }
    }

    /// <summary>
    /// Not an IAttributeBase, but it shares IAttributeValue, so it offers the same value views; it
    /// lists its attributes twice, once as IAttributeRelatable and once as IAttributeBase.
    /// </summary>
    public interface IAttributeRelation : IFentavexBase, IEntityBase, INotifyPropertyChanged, IType, IAttributeValue
    {
        bool IsRoot { get; }
        int RelationId { get; }
        int SourceAttributeOwnerModuleKey { get; }
        System.Guid SourceAttributeDefinitionId { get; }
        System.Guid DefinitionId { get; }
        AttributeRelationType Type { get; }
        IAttributeBase ValueAttribute { get; }
        IAttributeBase SourceAttribute { get; }
        IEnumerable<IAttributeRelatable> Attributes { get; }
        IEnumerable<IAttributeBase> AttributeBases { get; }
        IEnumerable<ISelectionProductInterfaceAttribute> SelectionProductInterfaceAttributes { get; }
        IProduct Product { get; }
    }

    public interface IAttributeSelect : IAttributeBase
    {
        bool Value { get; }
    }

    public interface IAttributeTakeOver : IAttributeBase
    {
        /// <summary>
        /// Read-only here; IAttributeTakeOverLibrary does not extend this interface and declares
        /// its own settable ReferenceType.
        /// </summary>
        int ReferenceType { get; }
        int? AdditionalType { get; }
        /// <summary>
        /// Value is read-only, while PreviousValue and ValueInitialized can be set by callers.
        /// </summary>
        string Value { get; }
        string PreviousValue { get; set; }
        bool ValueInitialized { get; set; }
        System.Guid AttributeDefinitionId { get; }
        /// <summary>
        /// Needs the owning IAttributeContainer and returns object, not the string type of Value.
        /// </summary>
        object GetOriginalTakeOverValue(IAttributeContainer owner);
    }

    public interface IAttributeTakeOverIo : IAttributeTakeOver
    {
        bool IsTakeOverIoChannel { get; }
        int? ChannelNumber { get; }
    }

    public interface IAttributeTakeOverLibrary : IAttributeBase
    {
        int ReferenceType { get; set; }
    }

    public interface IAttributeTakeOverPanel : IAttributeTakeOver
    {
        IAttributeBase PanelAttribute { get; }
    }

    public interface IAttributeTakeOverProduct : IAttributeTakeOver
    {
        IAttributeBase ProductAttribute { get; }
    }

    public interface IAttributeTakeOverProject : IAttributeTakeOver
    {
        IAttributeBase ProjectAttribute { get; }
    }

    public interface IAttributeText : IAttributeBase
    {
        string Value { get; }
    }

    public interface IAttributeValue
    {
        /// <summary>
        /// ValueAsNumeric is nullable, ValueAsText and ValueOriginal are strings, and ValueAsObject
        /// is the only member with a setter, so writes go through object.
        /// </summary>
        System.Guid GlobalId { get; }
        double? ValueAsNumeric { get; }
        string ValueAsText { get; }
        object ValueAsObject { get; set; }
        string ValueOriginal { get; }
    }
}
