/*
 * Base for attribute values held by a product configuration. It pairs a definition attribute with
 * the configuration holder entity and forwards the descriptive members to that definition. Members
 * about relations and editing are fixed values: always selected, editable and not read-only, with
 * no relation, an empty expression and the value-set type AttributeConfigLibraryLink. Values are
 * read through AttributeValueAccess with this object passed as an IAttributeBase and written
 * through AttributeExtensions. Derived classes supply Apply, while Reset only raises a
 * property-change notification.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    [PublicAPI]
    internal abstract class ProductConfigurationAttributeBase :
        BusinessEntity<IProductConfigurationHolder>, IProductConfigurationAttributeBase,
        IResettable
    {
        protected ProductConfigurationAttributeBase(IAttributeBase e,
            IProductConfigurationHolder x)
            : base(x)
        {
            // The cast result is discarded; the call is kept only for its check on e, with the
            // message text taken from a resource id.
            _ = ArgumentGuard.CastAs<IAttributeBase>(e, ResourceStrings.GetMessage(100810));
            Definition = e;
        }

        #region Implementation of IAttributeBase

        public IAttributeBase Definition { get; }

        /// <summary>
        /// Always reports true; assigning any value throws NotSupportedException, so selection
        /// cannot be changed on this object.
        /// </summary>
        public bool Selected
        {
            get => true;
            set => throw new NotSupportedException();
        }

        public int SequenceNumber => Definition.SequenceNumber;

        public bool HasRelation => false;

        #endregion

        #region Implementation of IAttributeRelatable

        public string Name => Definition.Name;

        public IAttributeBase AttributeRelationValueAttribute => null;

        public IAttributeRelation AttributeRelation => null;

        public string CadFieldName => Definition.CadFieldName;

        public AttributeType AttributeType => Definition.AttributeType;

        public bool AttributeIsChangeable => Definition.AttributeIsChangeable;

        public string Description => Definition.Description;

        public string Group => Definition.Group;

        /// <summary>
        /// Always reads as empty; assigning any value throws NotSupportedException.
        /// </summary>
        public string Expression
        {
            get => string.Empty;
            set => throw new NotSupportedException();
        }

        public bool ReadOnly => false;

        public bool IsEditable => true;

        public bool IsRoot => false;

        public bool IsValueSetKeyAttribute => false;

        public bool CanBeValueSetAttribute => false;

        public bool Enabled => Definition.Enabled;

        public AttributeValueSetType ValueSetType => AttributeValueSetType.AttributeConfigLibraryLink;

        public string TypeAsString => Definition.TypeAsString;

        public Guid RootLibraryId => Definition.RootLibraryId;

        public Guid DefinitionId => Definition.DefinitionId;

        public int? AttributeRelationId => null;

        public IModuleBase Module => null;

        public IAttributeRelation AttributeRelationValue => null;

        public bool InUse => Definition.InUse;

        #endregion

        #region Implementation of IValueSetConfigAttributeBase

        public IEnumerable<IValueSetConfigAttribute> ValueSetConfigAttributes => Definition.ValueSetConfigAttributes;

        #endregion

        #region Implementation of IFentavexBase

        /// <summary>
        /// GetOwner returns default, so this always evaluates to Guid.Empty.
        /// </summary>
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        #endregion

        #region IResettable

        public abstract void Apply(object sender);

        /// <summary>
        /// Restores no stored value; it only raises a property-change notification whose property
        /// name is taken from a resource id.
        /// </summary>
        void IResettable.Reset()
        {
            NotifyPropertyChanged(ResourceStrings.GetMessage(1739));
        }

        #endregion

        #region Implementation of IAttributeProvider

        /// <summary>
        /// Passes this object, not Definition, to the shared accessor; the same holds for
        /// ValueAsText and ValueOriginal.
        /// </summary>
        public double? ValueAsNumeric => AttributeValueAccess.ValueAsNumeric((IAttributeBase)this);

        public string ValueAsText => AttributeValueAccess.ValueAsText((IAttributeBase)this);

        public string ValueOriginal => AttributeValueAccess.ValueOriginal((IAttributeBase)this);

        /// <summary>
        /// Reads and writes go through different helpers: reads use AttributeValueAccess, and
        /// writes use AttributeExtensions with this object.
        /// </summary>
        public object ValueAsObject
        {
            get => AttributeValueAccess.ValueAsObject((IAttributeBase)this);
            set => AttributeExtensions.ValueAsObject(this, value);
        }

        #endregion

        #region Implementation of ILinked

        public ILinkedOwner GetOwner()
        {
            return default;
        }

        #endregion

        #region Implementation of IAttributeBase

        /// <summary>
        /// Removing this configuration value calls Remove on the underlying definition.
        /// </summary>
        void IAttributeBase.Remove()
        {
            Definition.Remove();
        }

        #endregion
    }
}
