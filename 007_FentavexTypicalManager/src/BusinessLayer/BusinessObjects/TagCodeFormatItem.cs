/*
 * One code of a tag code format, with its code text, its format and an optional parent code; text
 * per language comes from the TextItem base. Children is the reverse side of the parent link, so
 * the items form a tree under the format. ApplyTagCodeFormat returns the item's text for a
 * language through GetTextValue. It returns an empty string when the code passed is null or empty,
 * and uses the code's content no further.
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
    /// One code of a tag code format; codes may have sub-codes.
    /// </summary>
    public partial class TagCodeFormatItem : TextItem, ITagCodeFormatItem
    {
        internal const string TYPE_DISPLAY_STRING = "Tag code";
        internal const string TYPE_ID_STRING = "TAGCODEITM";

        [Persistent("Code")]
        private string fCode;
        [Persistent("TagCodeFormat"), Association("TagCodeFormat-TagCodeFormatItem")]
        private TagCodeFormat fTagCodeFormat;
        /// <summary>
        /// Null for a top-level code; the same association gives the parent its Children list.
        /// </summary>
        [Persistent("Parent"), Association("TagCodeFormatItem-Children")]
        private TagCodeFormatItem fParent;

        public TagCodeFormatItem(Session session) : base(session) { }

        public TagCodeFormatItem(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fCode")]
        public string Code { get => fCode; set => SetPropertyValue(nameof(Code), ref fCode, value); }

        [PersistentAlias("fTagCodeFormat")]
        public TagCodeFormat TagCodeFormat { get => fTagCodeFormat; internal set => SetPropertyValue(nameof(TagCodeFormat), ref fTagCodeFormat, value); }

        /// <summary>
        /// Public setter, so any code can move an item under another parent code.
        /// </summary>
        [PersistentAlias("fParent")]
        public TagCodeFormatItem Parent { get => fParent; set => SetPropertyValue(nameof(Parent), ref fParent, value); }

        /// <summary>
        /// Aggregated, so deleting an item makes XPO delete its sub-codes, and theirs in turn.
        /// </summary>
        [Association("TagCodeFormatItem-Children"), Aggregated]
        public XPCollection<TagCodeFormatItem> Children => GetCollection<TagCodeFormatItem>(nameof(Children));

        /// <summary>The description this item gives a tag code, in the language asked for.</summary>
        public string ApplyTagCodeFormat(string code, ILanguage language) => string.IsNullOrEmpty(code) ? string.Empty : GetTextValue(language);

        /// <summary>
        /// Hands out the concrete children under the interface type.
        /// </summary>
        IEnumerable<ITagCodeFormatItem> ITagCodeFormatItem.Children => Children;

        /// <summary>
        /// The format and the parent are copied as references and only swapped in
        /// ResolveReferences.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TagCodeFormatItem)source;
            var to = (TagCodeFormatItem)copy;
            to.fCode = from.fCode;
            to.fTagCodeFormat = from.fTagCodeFormat;
            to.fParent = from.fParent;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fTagCodeFormat != null) TagCodeFormat = transferInfo.LookUpItem(fTagCodeFormat);
            // The format and the parent are looked up separately, each one only when it is set.
            if (fParent != null) Parent = transferInfo.LookUpItem(fParent);
        }
    }
}
