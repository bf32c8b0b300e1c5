/*
 * Models a persisted count attribute whose displayed value is computed rather than stored. It
 * persists a filter string, a value type and a main type. The count, the readable filter text and
 * the type text all come from a formatter that is picked from MainType when the object is
 * constructed and kept for its lifetime. The public setters for FilterString, ValueType and
 * MainType first pass the change on through AttributeExtensionsDerived and then write their own
 * field. Copy and transfer code writes the fields directly instead, and it rewrites the filter
 * string when a company standard is transferred.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.IoC;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    #region [Documentation]
    /// <summary>
    /// This object represents an attribute count, which extends AttributeTakeOver.
    /// Attribute counts have specific count value types and filters that determine
    /// how the count is calculated or presented.
    /// Its data is maintained in the database.
    /// </summary>
    #endregion
    [MapInheritance(MapInheritanceType.ParentTable)]
    public class AttributeCount : AttributeTakeOver, IAttributeCount
    {
        #region [Constants]
        /// <summary>
        /// Used as the Size of the persisted FilterString column below, so it is the column length
        /// for the stored filter text.
        /// </summary>
        public const int FILTER_STRING_MAX_LENGTH = 2000;
        internal const String TYPE_ID_STRING = "ATTR_CNT";
        private const string TYPE_DISPLAY_STRING = "Attribute Count";
        #endregion
        /// <summary>
        /// Readonly, so the formatter chosen in a constructor is never replaced; a later change to
        /// MainType does not switch CountValue, UserFriendlyFilterString or ComputeTypeAsString to
        /// a different formatter.
        /// </summary>
        private readonly IAttributeCountFormatter fAttributeTakeOverValueCountHelperBase;
        [Persistent("ValueType")]
        private AttributeCountValueType fValueType;
        [Persistent("MainType")]
        private AttributeCountMainType fMainType;
        [Persistent("FilterString"), Size(FILTER_STRING_MAX_LENGTH)]
        private String fFilterString = String.Empty;
        #region [Constructors]

        /// <summary>
        /// The formatter is chosen from MainType as it stands at this point in construction,
        /// through the switch in NewAttributeTakeOverValueCountHelperBase.
        /// </summary>
        internal AttributeCount(Session session)
            : base(session)
        {
            this.fAttributeTakeOverValueCountHelperBase = NewAttributeTakeOverValueCountHelperBase(this);
        }

        /// <summary>
        /// Takes the formatter from the caller instead of resolving one from MainType, so the
        /// type-based lookup is skipped entirely.
        /// </summary>
        internal AttributeCount(Session session, IAttributeCountFormatter attributeTakeOverValueCountHelperBase)
            : base(session)
        {
            this.fFilterString = String.Empty;

            ArgumentGuard.CastAs<IAttributeCountFormatter>(attributeTakeOverValueCountHelperBase, nameof(attributeTakeOverValueCountHelperBase));

            this.fAttributeTakeOverValueCountHelperBase = attributeTakeOverValueCountHelperBase;
        }

        /// <summary>
        /// The formatter is resolved only after the base copy constructor has finished, from
        /// whatever MainType the object holds at that moment.
        /// </summary>
        internal AttributeCount(Session session, AttributeCount sourceItem, ITransferInfo transferInfo)
            : base(session, sourceItem, transferInfo)
        {
            this.fAttributeTakeOverValueCountHelperBase = NewAttributeTakeOverValueCountHelperBase(this);
        }

        #endregion
        #region [Properties]

        public override string TypeDisp
        {
            get
            {
                return TYPE_DISPLAY_STRING;
            }
        }

        public override string TypeId
        {
            get
            {
                return TYPE_ID_STRING;
            }
        }

        /// <summary>
        /// Not stored: each read asks the formatter for the count again, so the value reflects
        /// current data rather than a cached result.
        /// </summary>
        [NonPersistent]
        public Object CountValue
        {
            get
            {
                return this.fAttributeTakeOverValueCountHelperBase.GetCount(this);
            }
        }

        [PersistentAlias("fFilterString")]
        public String FilterString
        {
            get
            {
                return this.fFilterString;
            }
            // The setter does nothing when the value is unchanged or CanModifyFilterString is
            // false; no exception is raised in either case.
            set
            {
                if (fFilterString == value || !this.CanModifyFilterString)
                {
                    return;
                }

                // Receives both the new value and the still-unchanged current value, so the helper
                // can match on the old filter string; the field must be written only after this
                // call.
                AttributeExtensionsDerived.SetFilterStringWhereFilterStringMatches(this,
                                                                                   value, 
                                                                                   fFilterString);
                SetFilterStringValue(value);
            }
        }

        /// <summary>
        /// Computed by the formatter on every read and never persisted; it can differ from
        /// FilterString, which holds the raw stored text.
        /// </summary>
        public String UserFriendlyFilterString
        {
            get
            {
                return this.fAttributeTakeOverValueCountHelperBase.FormatCount(this);
            }
        }

        public Boolean CanModifyFilterString
            => AttributeExtensions.IsModifiable(this);

        /// <summary>
        /// Writes the field through SetPropertyValue without the CanModifyFilterString check or the
        /// propagation done by the public setter.
        /// </summary>
        internal void SetFilterStringValue(String value)
            => base.SetPropertyValue("FilterString", ref this.fFilterString, value);

        [PersistentAlias("fValueType")]
        public AttributeCountValueType ValueType
        {
            get
            {
                return this.fValueType;
            }
            set
            {
                // Only a root count accepts a new ValueType here; on a non-root instance the
                // assignment is ignored.
                if (fValueType == value || !IsRoot)
                {
                    return;
                }

                // Propagation runs before this object's own field changes, the same order the
                // FilterString setter uses.
                AttributeExtensionsDerived.SetValueTypeForAll(this,
                                                              value);
                SetValueTypeValue(value);
            }
        }

        /// <summary>
        /// Sets the field without the IsRoot check or propagation, so it can be applied to non-root
        /// counts.
        /// </summary>
        internal void SetValueTypeValue(AttributeCountValueType value)
        {
            var eChanged = SetPropertyValue(nameof(this.ValueType), ref this.fValueType, value);
        }

        [PersistentAlias("fMainType")]
        public AttributeCountMainType MainType
        {
            get
            {
                return this.fMainType;
            }
            set
            {
                // Same rule as ValueType: unchanged values and non-root instances leave MainType
                // untouched.
                if (fMainType == value || !IsRoot)
                {
                    return;
                }

                AttributeExtensionsDerived.SetMainTypeForAll(this,
                                                             value);
                SetMainTypeValue(value);
            }
        }

        /// <summary>
        /// Direct write of MainType without the root check or propagation; it does not replace the
        /// formatter held in fAttributeTakeOverValueCountHelperBase.
        /// </summary>
        internal void SetMainTypeValue(AttributeCountMainType value)
            => base.SetPropertyValue(nameof(this.MainType), ref this.fMainType, value);

        #endregion
        #region [Methods]

        public override ValidationResultDto GetValidation(string propertyName)
        {
            // FilterString gets count-specific validation; every other property name falls through
            // to the base validation.
            if (propertyName == "FilterString")
            {
                return ValidationResultDto.Create(this.GetFilterStringValidationText());
            }

            return base.GetValidation(propertyName);
        }

        /// <summary>
        /// Returns default validation text.
        /// </summary>
        public override String GetValidationTextOnSave()
        {
            var validation = base.GetValidationTextOnSave();

            // When the base check returns blank text, the count-specific validation text is
            // returned. When it returns non-blank text, that is returned
            // unchanged.
            if (!StringChecks.IsBlank(validation))
            {
                return this.GetAttributeCountValidationText();
            }

            return validation;
        }

        /// <summary>
        /// Builds a '#'-separated text: the catalog entry, the main type text, the reference type
        /// text, and the value type text only when ValueType is not None. With ValueType None the
        /// result has three parts; otherwise it has four. ReferenceType is cast to
        /// AttributeCountScope before it is formatted.
        /// </summary>
        protected internal override string ComputeTypeAsString()
            => MessageCatalog.Lookup("AttributeCount.TypeAsString")
                 + "#" + this.fAttributeTakeOverValueCountHelperBase.MainTypeToString(this.MainType)
                 + "#" + this.fAttributeTakeOverValueCountHelperBase.ReferenceTypeToString((AttributeCountScope)this.ReferenceType, this.MainType)
                 + (this.ValueType is AttributeCountValueType.None
                        ? String.Empty
                        : "#" + this.fAttributeTakeOverValueCountHelperBase.ValueTypeToString(this.ValueType));

        /// <summary>
        /// The take-over value of a count is its computed CountValue, so it is re-evaluated on each
        /// call.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
            => this.CountValue;

        public override ICopyable Copy()
        {
            ArgumentGuard.CastAs(IsRoot,
                                 $"Not expected to copy a root {nameof(AttributeCount)}.");

            return Copy(new AttributeCount(Session));
        }

        protected override void TransferFields(FentavexBase sourceItem,
                                               FentavexBase destinationItem,
                                               ITransferInfo transferInfo)
        {
            AttributeCount attributeCountManagerBase = ArgumentGuard.CastAs<AttributeCount>(sourceItem, false);
            AttributeCount attributeCounterManagerBaseDestinationItem = ArgumentGuard.CastAs<AttributeCount>(destinationItem, false);

            base.TransferFields(attributeCountManagerBase, attributeCounterManagerBaseDestinationItem, transferInfo);

            // The fields are assigned directly, which bypasses the root and modifiability checks
            // and the propagation in the public setters; a non-root destination therefore still
            // receives the source's ValueType and MainType.
            attributeCounterManagerBaseDestinationItem.fFilterString = attributeCountManagerBase.FilterString;
            attributeCounterManagerBaseDestinationItem.fValueType = attributeCountManagerBase.ValueType;
            attributeCounterManagerBaseDestinationItem.fMainType = attributeCountManagerBase.MainType;
        }

        protected override void ResolveReferences(IFentavexBase sourceItem, ITransferInfo transferInfo)
        {
            base.ResolveReferences(sourceItem, transferInfo);

            // Reference handling only applies when the whole transfer is for a company standard;
            // other transfers leave the filter string as the base call left it.
            if (transferInfo.TransferredItem is ICompanyStandard)
            {
                transferInfo.RegisterUnresolvedCopy(this);

                // A sub-transfer registers this count as an unresolved copy and stops, leaving the
                // filter string unchanged at this step.
                if (transferInfo.IsSubTransferInfo)
                {
                    return;
                }

                // Replaces the filter string with the result of ExportTokens.GetAttributeCode for
                // this transfer. It uses the internal setter, so neither CanModifyFilterString nor
                // propagation applies.
                SetFilterStringValue(ExportTokens.GetAttributeCode(this.FilterString, transferInfo));
            }
        }

        private static IAttributeCountFormatter NewAttributeTakeOverValueCountHelperBase(AttributeCount attributeCount)
        {
            // Picks the formatter by MainType: the five module types and IOPosition share one
            // helper, IOHardwareStructure and ProjectStructure each have their own, and any other
            // value gets the default IAttributeCountFormatter registration.
            switch (attributeCount.MainType)
            {
                case AttributeCountMainType.ModuleIo:
                case AttributeCountMainType.ModuleDocument:
                case AttributeCountMainType.ModuleLogical:
                case AttributeCountMainType.ModuleScada:
                case AttributeCountMainType.ModuleElectrical:
                case AttributeCountMainType.IOPosition:

                    return ServiceLocator.Get<SimpleCountHelper>();

                case AttributeCountMainType.IOHardwareStructure:

                    return ServiceLocator.Get<ScopedCountHelper>();

                case AttributeCountMainType.ProjectStructure:

                    // The project operations service is returned here as the formatter, so it must
                    // satisfy IAttributeCountFormatter.
                    return ServiceLocator.Get<IProjectOperations>();

                default:

                    return ServiceLocator.Get<IAttributeCountFormatter>();
            }
        }
        
        public override List<String> ConfigurationProperties
        {
            // A new empty list is returned on every read, so callers never share one instance.
            get { return new List<string>(); }
        }

        #endregion
    } // AttributeCount
}
