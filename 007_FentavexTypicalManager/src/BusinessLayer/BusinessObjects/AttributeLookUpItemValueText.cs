/*
 * Text entry of a text look-up list. The entry holds no text itself but points at an
 * AttributeLookUpTextItem, whose translations give Text and the per-language text. It belongs to
 * its list through an XPO association, while the text item is a plain reference. Copying transfers
 * both references, and ResolveReferences maps each one to what transferInfo returns.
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
    /// A text entry of a text look-up list; its text is translated.
    /// </summary>
    public class AttributeLookUpItemValueText : AttributeLookUpItemValueBase, ITextAttributeLookUpItemValue
    {
        internal const string TYPE_DISPLAY_STRING = "Text look-up value";
        internal const string TYPE_ID_STRING = "LKUPVALTXT";

        /// <summary>
        /// Association end paired with the text list's collection of entries; the association name
        /// must match on that side.
        /// </summary>
        [Persistent("AttributeLookUpItemListText"), Association("AttributeLookUpItemListString-TextAttributeLookUpItemValue")]
        private AttributeLookUpItemListText fAttributeLookUpItemListText;
        /// <summary>
        /// Plain persistent reference, not an association, so the text item has no collection
        /// pointing back at its entries.
        /// </summary>
        [Persistent("AttributeLookUpTextItem")]
        private AttributeLookUpTextItem fAttributeLookUpTextItem;

        public AttributeLookUpItemValueText(Session session) : base(session) { }

        public AttributeLookUpItemValueText(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fAttributeLookUpItemListText")]
        public AttributeLookUpItemListText AttributeLookUpItemListText { get => fAttributeLookUpItemListText; internal set => SetPropertyValue(nameof(AttributeLookUpItemListText), ref fAttributeLookUpItemListText, value); }

        [PersistentAlias("fAttributeLookUpTextItem")]
        public AttributeLookUpTextItem AttributeLookUpTextItem { get => fAttributeLookUpTextItem; set => SetPropertyValue(nameof(AttributeLookUpTextItem), ref fAttributeLookUpTextItem, value); }

        /// <summary>
        /// Null when no text item is set.
        /// </summary>
        public override string Text => AttributeLookUpTextItem?.LanguageValue;
        /// <summary>
        /// Tries the given language first. It falls back to Text when there is no text item or when
        /// the item returns null for that language.
        /// </summary>
        public override string GetValueAsText(ILanguage language) => AttributeLookUpTextItem?.GetTextValue(language) ?? Text;
        public override AttributeLookUpItemList List => AttributeLookUpItemListText;

        /// <summary>
        /// Explicit interface members expose the concrete references under their interface types.
        /// </summary>
        IAttributeLookUpItemList ITextAttributeLookUpItemValue.AttributeLookUpItemListText => AttributeLookUpItemListText;
        IAttributeLookUpTextItem ITextAttributeLookUpItemValue.AttributeLookUpTextItem => AttributeLookUpTextItem;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUpItemValueText)source;
            var to = (AttributeLookUpItemValueText)copy;
            // Both references still point at the source's objects until ResolveReferences runs.
            to.fAttributeLookUpItemListText = from.fAttributeLookUpItemListText;
            to.fAttributeLookUpTextItem = from.fAttributeLookUpTextItem;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is mapped on its own; a null one stays null.
            if (fAttributeLookUpItemListText != null) AttributeLookUpItemListText = transferInfo.LookUpItem(fAttributeLookUpItemListText);
            if (fAttributeLookUpTextItem != null) AttributeLookUpTextItem = transferInfo.LookUpItem(fAttributeLookUpTextItem);
        }
    }
}
