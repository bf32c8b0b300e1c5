/*
 * Translatable text of a text look-up entry, built on TextItem. It is tied to its list only by the
 * stored id LookUpListId, not by an association. Its owner is found by querying the session for
 * the list whose GlobalId equals that id.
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
    /// The translatable text of a text look-up value.
    /// </summary>
    public class AttributeLookUpTextItem : TextItem, IAttributeLookUpTextItem
    {
        internal const string TYPE_DISPLAY_STRING = "Look-up text";
        internal const string TYPE_ID_STRING = "LKUPTEXT";

        /// <summary>
        /// Holds the owning list's GlobalId, which is also that list's DefinitionId, so
        /// OwnerDefinitionId equals the owner's DefinitionId.
        /// </summary>
        [Persistent("LookUpListId")]
        private Guid fLookUpListId;

        public AttributeLookUpTextItem(Session session) : base(session) { }

        public AttributeLookUpTextItem(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fLookUpListId")]
        public Guid LookUpListId { get => fLookUpListId; set => SetPropertyValue(nameof(LookUpListId), ref fLookUpListId, value); }

        public Guid DefinitionId => GlobalId;
        public Guid OwnerDefinitionId => LookUpListId;
        /// <summary>
        /// Runs a query on every call and gives null when no list in the session has that GlobalId.
        /// </summary>
        public ILinkedOwner GetOwner() => Session.Query<AttributeLookUpItemList>().FirstOrDefault(l => l.GlobalId == LookUpListId);

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUpTextItem)source;
            var to = (AttributeLookUpTextItem)copy;
            // Copies the list id as it is, so the copy points at the same list until the id is
            // changed.
            to.fLookUpListId = from.fLookUpListId;
        }
    }
}
