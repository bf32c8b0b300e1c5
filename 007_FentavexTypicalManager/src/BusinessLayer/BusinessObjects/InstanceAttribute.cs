/*
 * Wraps one attribute definition for one instance product, with an optional persistent data entity
 * that holds the values set for this instance. Descriptive properties are read from the
 * definition. Each typed value reads the data entity first and, if there is none, falls back to
 * what the definition computes from the instance product's data entity. Writes go through
 * CanSetDataValue, which creates the data entity only when the attribute is selected in its module
 * and otherwise drops the write without error. Selection changes arrive through
 * OnPropertyValueChanged or ISelectableInstance.SelectedChanged and end in SetSelected, which
 * creates the data entity on selection and may fire the relation trigger.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	using Attribute = Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
	using Enum = Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
	using Instances = Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
	using Interface = Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	public abstract class InstanceAttribute : InstanceBase<AttributeBase, IInstanceAttribute>,
		IProductInstanceAttribute, Interface.IValueSetAttributeValue, Attribute.IAttributeBase, Attribute.IAttributeRelatable,
		ILinked, Attribute.IAttributeValue, IResettable, Interface.ISelectableInstance
	{
		private bool? fPreviousSelected;

		protected abstract void Apply(object value);
		/// <summary>
		/// Builds from existing instance data; the owning instance product is resolved through the
		/// store from that data.
		/// </summary>
		protected InstanceAttribute(AttributeBase e, IInstanceAttribute x) : base(e, x)
			=> InstanceProduct = InstanceProductStore.GetBusinessObject(x.InstanceProduct);
		/// <summary>
		/// Builds a fresh instance with no data entity; one is created only when needed.
		/// </summary>
		protected InstanceAttribute(AttributeBase e, InstanceProduct x) : base(e) => InstanceProduct = x;

		public string Name => Definition.Name;
		public string CadFieldName => Definition.CadFieldName;
		public string Description => Definition.Description;
		public string Group => Definition.Group;
		/// <summary>
		/// The expression belongs to the definition, so setting it here throws
		/// NotSupportedException.
		/// </summary>
		public string Expression { get => Definition.Expression; set => throw new NotSupportedException(); }
		public bool IsEditable => this.GetAttributeIsEditable();
		public bool IsRoot => Definition.IsRoot;
		public bool IsValueSetKeyAttribute => Definition.IsValueSetKeyAttribute;
		public bool CanBeValueSetAttribute => Definition.CanBeValueSetAttribute;
		public bool Enabled => Definition.Enabled;
		public Enum.AttributeValueSetType ValueSetType => Definition.ValueSetType;
		public Enum.AttributeType AttributeType => Definition.AttributeType;
		public bool AttributeIsChangeable => !ReadOnly;
		public Guid RootLibraryId => Definition.RootLibraryId;
		public Guid OwnerDefinitionId => Definition.OwnerDefinitionId;
		public Guid DefinitionId => Definition.DefinitionId;
		public int SequenceNumber => Definition.SequenceNumber;
		public bool HasRelation => Definition.HasRelation;
		public string TypeAsString => Definition.TypeAsString;
		public bool InUse => Definition.InUse;
		int? Attribute.IAttributeBase.AttributeRelationId => Definition.AttributeRelationId;
		/// <summary>
		/// Cases in order: a relation value that is editable is writable even when not selected;
		/// anything not editable is read-only; an editable, selected attribute follows the
		/// definition's PersistentReadonly; an editable but unselected one is read-only.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				if (IsAttributeRelationValue)
					if (IsEditable)
						return false;

				if (!IsEditable)
					return true;

				if (Selected)
					return Definition.PersistentReadonly;

				return true;
			}
		}

		protected bool BoolValue
		{
			// A stored value wins; with no data entity the definition computes one from the
			// product's data, and false is used when the definition is not a select attribute.
			get => DataEntity?.BoolValue
				?? (Definition as Attribute.IAttributeSelect)?.GetAsBool(InstanceProduct.DataEntity)
				?? default;
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.BoolValue = value;
				OnChanged(nameof(BoolValue));
			}
		}
		protected string TextValue
		{
			get => DataEntity?.TextValue ?? (Definition as Attribute.IAttributeText)?.GetAsString(InstanceProduct.DataEntity);
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.TextValue = value;
				OnChanged(nameof(TextValue));
			}
		}
		protected double? NumericValue
		{
			get => DataEntity?.NumericValue ?? (Definition as Attribute.IAttributeNumeric)?.GetAsDecimal(InstanceProduct.DataEntity);
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.NumericValue = value;
				OnChanged(nameof(NumericValue));
			}
		}
		protected int ArticleCount
		{
			// Without a data entity the count is the second item of the definition's article
			// result, or 0 when the definition is not an article attribute.
			get => DataEntity?.ArticleCount ?? (Definition as Attribute.IAttributeArticle)?.GetAsArticle(InstanceProduct.DataEntity).Item2 ?? 0;
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.ArticleCount = value;
				OnChanged(nameof(ArticleCount));
			}
		}
		protected Article ArticleValue
		{
			// The fallback here casts to the concrete AttributeArticle, not an interface, and uses
			// the first item of the same result.
			get => DataEntity?.ArticleValue ?? (Definition as AttributeArticle)?.GetAsArticle(InstanceProduct.DataEntity).Item1;
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.ArticleValue = value;
				OnChanged(nameof(ArticleValue));
			}
		}
		protected Guid SelectedLookUpItemValue
		{
			get => DataEntity?.SelectedLookUpItemValue ?? (Definition as Attribute.IAttributeLookUp)?.GetAsLookUpItem(InstanceProduct.DataEntity) ?? Guid.Empty;
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.SelectedLookUpItemValue = value;
				OnChanged(nameof(SelectedLookUpItemValue));
			}
		}
		protected string IdentityValue
		{
			// No fallback: this is null until a data entity exists.
			get => DataEntity?.IdentityValue;
			set
			{
				if (!CanSetDataValue)
					return;

				DataEntity.IdentityValue = value;
				OnChanged(nameof(IdentityValue));
			}
		}
		public bool Selected => this.GetIsSelectedInModule(InstanceProduct);
		/// <summary>
		/// Reading this has a side effect: for a selected attribute with no data entity it creates
		/// one, so the setter that follows can write. Unselected attributes without an entity
		/// return false and their writes are dropped.
		/// </summary>
		private bool CanSetDataValue
		{
			get
			{
				if (DataEntity != null)
					return true;

				if (!Selected)
					return false;

				EnsureDataEntityExists();
				return true;
			}
		}
		public double? ValueAsNumeric => AttributeValueAccess.GetValueAsNumeric(this);
		public string ValueAsText => AttributeValueAccess.GetValueAsText(this);
		public string ValueOriginal => AttributeValueAccess.GetValueOriginal(this);
		public object ValueAsObject { get => AttributeValueAccess.GetValueAsObject(this); set => this.SetAttributeValueAsObject(value); }
		protected bool IsAttributeRelationValue => Definition?.IsAttributeRelationValue ?? false;
		Instances.IInstanceProduct IProductInstanceAttribute.InstanceProduct => InstanceProduct;
		public InstanceProduct InstanceProduct { get; }
		public Interface.IModuleBase Module => InstanceProduct?.GetViaCache.GetModuleOf(Definition);
		Attribute.IAttributeBase Attribute.IAttributeRelatable.AttributeRelationValueAttribute => AttributeRelation?.ValueAttribute;
		Attribute.IAttributeRelation Attribute.IAttributeBase.AttributeRelationValue => InstanceProduct?.GetViaCache.GetAttributeRelationValue(Definition);
		public Attribute.IAttributeRelation AttributeRelation => InstanceProduct?.GetViaCache.GetAttributeRelationValue(Definition);

		void IResettable.Apply(object value) => Apply(value);
		/// <summary>
		/// Only raises a change for "Value"; no stored data is altered.
		/// </summary>
		void IResettable.Reset() => OnChanged("Value");

		/// <summary>
		/// The owner is the module found through the instance product's cache, or null without an
		/// instance product.
		/// </summary>
		ILinkedOwner ILinked.GetOwner() => Module;

		protected override void OnPropertyValueChanged(string propertyName, object oldValue, object newValue)
		{
			// Selected is computed, so a change to it is routed to SetSelected instead of the base
			// handling; newValue must be a bool here or the cast throws.
			if (propertyName == nameof(Selected))
				SetSelected((bool)newValue);
			else
				base.OnPropertyValueChanged(propertyName, oldValue, newValue);
		}

		Guid Interface.ISelectableInstance.DefinitionGlobalId => Definition.GlobalId;
		void Interface.ISelectableInstance.SelectedChanged(bool newState) => SetSelected(newState);
		protected void SetSelected(bool newState)
		{
			// Selecting creates the data entity up front so later writes are not dropped.
			if (newState)
				EnsureDataEntityExists();

			// The first call only records the state because fPreviousSelected is still null.
			// Example: null then true records true with no trigger; a later false is a real change
			// and fires the trigger when this attribute is its relation's source.
			var stateChanged = fPreviousSelected.HasValue && fPreviousSelected != newState;
			fPreviousSelected = newState;
			if (stateChanged && HasRelation)
				if (AttributeRelation.SourceAttribute == this)
					this.ExecuteTriggerCommand(false, true);
		}
		protected override void EnsureDataEntityExists()
		{
			// Only maps a new entity when none exists, so repeated calls keep the same data
			// entity.
			if (DataEntity == null)
				DataEntity = StrategyResolver.Current.MapBusinessObject(Definition, InstanceProduct.DataEntity, GlobalId);
		}

		/// <summary>
		/// Removal is passed on to the definition, not to this instance's data.
		/// </summary>
		public void Remove() => Definition.Remove();

		public Interface.IManufacturerGroup ManufacturerGroup => Definition.ManufacturerGroup;
		public Interface.IManufacturer Manufacturer => Definition.Manufacturer;
		public Interface.IValueSetAttribute ValueSetAttribute => Definition.ValueSetAttribute;
		public IEnumerable<Interface.IValueSetConfigAttribute> ValueSetConfigAttributes => Definition.ValueSetConfigAttributes;
	}

	/// <summary>
	/// Fixes the definition to one AttributeBase subtype for attribute kinds that need the concrete
	/// definition.
	/// </summary>
	internal abstract class InstanceAttribute<TDefinition> : InstanceAttribute where TDefinition : AttributeBase
	{
		/// <summary>
		/// The definition is taken from the instance data itself, and the next line checks it is a
		/// TDefinition.
		/// </summary>
		protected InstanceAttribute(IInstanceAttribute e) : base(e.AttributeBase, e)
		{
			ArgumentGuard.CastAs(e.AttributeBase is TDefinition, ResourceStrings.GetMessage(93605));
		}
		protected InstanceAttribute(TDefinition e, InstanceProduct x) : base(e, x) { }
	}
}
