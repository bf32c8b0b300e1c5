/*
 * Models an attribute whose value is one entry of an AttributeLookUpItemList. The entry is stored
 * as its definition Guid in SelectedItemId, not as a reference. Reads go back through the list:
 * SelectedItem looks the Guid up with ListItemById, and the description comes from that item. An
 * optional aggregated set of AllowedLookUpValues narrows which entries can be chosen. Apply turns
 * an item, a Guid or a text value into the stored Guid.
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
    /// An attribute that takes one entry of a look-up list.
    /// </summary>
    public class AttributeLookUp : AttributeBase, IAttributeLookUp, ILinkedOwner, ILinkedManyToMany
    {
        internal const string TYPE_DISPLAY_STRING = "Look-up attribute";
        internal const string TYPE_ID_STRING = "ATTLOOKUP";

        [Persistent("SelectedItemId")]
        private Guid fSelectedItemId;
        /// <summary>
        /// A plain reference with no association, so the list has no collection of the attributes
        /// that use it.
        /// </summary>
        [Persistent("LookUpList")]
        private AttributeLookUpItemList fLookUpList;

        public AttributeLookUp(Session session) : base(session) { }

        public AttributeLookUp(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fSelectedItemId")]
        public Guid SelectedItemId { get => fSelectedItemId; set => SetPropertyValue(nameof(SelectedItemId), ref fSelectedItemId, value); }

        [PersistentAlias("fLookUpList")]
        public AttributeLookUpItemList LookUpList { get => fLookUpList; set => SetPropertyValue(nameof(LookUpList), ref fLookUpList, value); }

        [Association("AttributeLookUp-AllowedLookUpValues"), Aggregated]
        public XPCollection<AllowedLookUpValue> AllowedLookUpValues => GetCollection<AllowedLookUpValue>(nameof(AllowedLookUpValues));

        /// <summary>
        /// The list's GlobalId, or Guid.Empty when no list is set.
        /// </summary>
        public Guid LookUpListDefinitionId => LookUpList?.GlobalId ?? Guid.Empty;
        /// <summary>
        /// Null when there is no list; otherwise whatever ListItemById returns for the stored Guid.
        /// </summary>
        public ILookUpListItem SelectedItem => LookUpList?.ListItemById(SelectedItemId);
        public string SelectionListValueDescription => SelectedItem?.Description;
        /// <summary>
        /// If any allowed values exist, only their items are offered; otherwise every entry of the
        /// list, or an empty sequence when there is no list. For example, two allowed values yield
        /// two items even if the list holds ten.
        /// </summary>
        public IEnumerable<ILookUpListItem> AllowedLookUpListItems => AllowedLookUpValues.Any() ? AllowedLookUpValues.Select(a => a.LookUpListItem) : LookUpList?.ListItems ?? Enumerable.Empty<ILookUpListItem>();
        protected internal override string ComputeTypeAsString() => TYPE_DISPLAY_STRING;
        /// <summary>
        /// Three cases in order. An ILookUpListItem is cast to AttributeLookUpItemValueBase and its
        /// DefinitionId is stored. A Guid is stored as is. Anything else is turned into text and
        /// matched with ListItemByValue; Guid.Empty is stored when there is no list, no match, or a
        /// match of another type. A null value takes the third path with null text.
        /// </summary>
        protected override void Apply(object value) => SelectedItemId = value is ILookUpListItem item ? ((AttributeLookUpItemValueBase)item).DefinitionId : value is Guid id ? id : (LookUpList?.ListItemByValue(value?.ToString()) as AttributeLookUpItemValueBase)?.DefinitionId ?? Guid.Empty;
        public override ICopyable Copy() => Copy(new AttributeLookUp(Session));

        IAttributeLookUpItemList IAttributeLookUp.LookUpList => LookUpList;
        IEnumerable<IAllowedLookUpValue> IAttributeLookUp.AllowedLookUpValues => AllowedLookUpValues;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUp)source;
            var to = (AttributeLookUp)copy;
            to.fSelectedItemId = from.fSelectedItemId;
            // Copied raw: the Guid needs no mapping, and the list reference is mapped in
            // ResolveReferences.
            to.fLookUpList = from.fLookUpList;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only the list reference is mapped; SelectedItemId keeps the copied Guid and is
            // looked up in whichever list results.
            if (fLookUpList != null) LookUpList = transferInfo.LookUpItem(fLookUpList);
        }
    }
}
