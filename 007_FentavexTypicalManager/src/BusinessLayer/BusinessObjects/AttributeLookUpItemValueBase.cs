/*
 * Base for one entry of a look-up list; from an abstract Text and List it gives every kind of
 * entry the same text, number, owner and in-use behavior. An entry counts as used when it has
 * allowed-value records, or when any look-up attribute in the session selects its DefinitionId.
 * Deletion and Remove refuse while either holds. DefinitionId is kept apart from GlobalId, so
 * copies share their source's identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// An entry of an attribute look-up list.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class AttributeLookUpItemValueBase : FentavexOid, IAttributeLookUpItemValue, ILookUpListItem, ILinkedManyToMany, IRemovable
    {
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("Description")]
        private string fDescription;

        protected AttributeLookUpItemValueBase(Session session) : base(session) { }

        protected AttributeLookUpItemValueBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        /// <summary>
        /// Aggregated: these records go when the entry is deleted, and any one of them keeps the
        /// entry in use.
        /// </summary>
        [Association("AllowedLookUpItemValue-AllowedLookUpValues"), Aggregated]
        public XPCollection<AllowedLookUpValue> AllowedLookUpValues => GetCollection<AllowedLookUpValue>(nameof(AllowedLookUpValues));

        public abstract string Text { get; }
        public abstract AttributeLookUpItemList List { get; }
        public string GetValueAsText() => Text;
        public virtual string GetValueAsText(ILanguage language) => Text;
        /// <summary>
        /// Parses Text with NumberStyles.Any in invariant culture. "2.5" gives 2.5, while a null
        /// text or a text such as "abc" gives NaN instead of throwing.
        /// </summary>
        public double GetValueAsNumber() => double.TryParse(Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : double.NaN;
        public string DisplayText => Text;
        public string DisplayString => Text;
        public ILibrary CompanyStandard => List?.CompanyStandard;
        /// <summary>
        /// Uses the list's GlobalId, which is also that list's DefinitionId.
        /// </summary>
        public Guid OwnerDefinitionId => List?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => List;
        /// <summary>
        /// The query matches by DefinitionId, which TransferFields copies. An attribute that
        /// selects any entry sharing this id therefore keeps this one in use too.
        /// </summary>
        public bool IsInUse() => AllowedLookUpValues.Any() || Session.Query<AttributeLookUp>().Any(a => a.SelectedItemId == DefinitionId);
        public override string ValidateDelete() => IsInUse() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // A new value's DefinitionId starts out equal to its GlobalId; a copy takes its source's.
            fDefinitionId = GlobalId;
        }

        public string ValidateRemove() => ValidateDelete();
        public void Remove()
        {
            // Same check as ValidateRemove; a non-empty message stops the delete with a
            // FunctionalException.
            var message = ValidateDelete();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUpItemValueBase)source;
            var to = (AttributeLookUpItemValueBase)copy;
            // The copy takes the source's DefinitionId instead of a new one, so attributes that
            // select by that id match the copy as well.
            to.fDefinitionId = from.fDefinitionId;
            to.fDescription = from.fDescription;
        }
    }
}
