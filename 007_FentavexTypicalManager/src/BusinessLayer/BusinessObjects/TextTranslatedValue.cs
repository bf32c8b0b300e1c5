/*
 * Holds one translation of a text item: the translated text, its language and the item it belongs
 * to. Each is linked through an association, so the language and the item list it in their
 * collections. Saving runs the owning item's duplicate check through GetValidationTextOnSave.
 * Copying follows two steps: TransferFields copies the raw references, then ResolveReferences maps
 * the language and the item to their counterparts in the transfer.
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
    /// The text of a text item in one language.
    /// </summary>
    public class TextTranslatedValue : FentavexOid, ITextTranslatedValue
    {
        internal const string TYPE_DISPLAY_STRING = "Text translation";
        internal const string TYPE_ID_STRING = "TEXTTRANS";

        [Persistent("TranslatedValue")]
        private string fTranslatedValue;
        [Persistent("Language"), Association("Language-TextTranslatedValue")]
        private Language fLanguage;
        [Persistent("TextItem"), Association("TextItem-TextTranslatedValue")]
        private TextItem fTextItem;

        public TextTranslatedValue(Session session) : base(session) { }

        public TextTranslatedValue(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fTranslatedValue")]
        public string TranslatedValue { get => fTranslatedValue; set => SetPropertyValue(nameof(TranslatedValue), ref fTranslatedValue, value); }

        [PersistentAlias("fLanguage")]
        public Language Language { get => fLanguage; set => SetPropertyValue(nameof(Language), ref fLanguage, value); }

        /// <summary>
        /// The setter is internal, so only this assembly can move a translation to another item.
        /// </summary>
        [PersistentAlias("fTextItem")]
        public TextItem TextItem { get => fTextItem; internal set => SetPropertyValue(nameof(TextItem), ref fTextItem, value); }

        /// <summary>
        /// Asks the owning item whether another translation has the same language and text. With no
        /// owning item it returns an empty string, meaning no error.
        /// </summary>
        public string GetValidationTextOfTranslatedValue() => TextItem?.ValidateTranslatedValue(this) ?? string.Empty;
        /// <summary>
        /// Deletes without any validation.
        /// </summary>
        public void Remove() => Delete();
        /// <summary>
        /// Puts this type's message first, followed by the base messages, with no separator between
        /// them.
        /// </summary>
        public override string GetValidationTextOnSave() => GetValidationTextOfTranslatedValue() + base.GetValidationTextOnSave();

        ILanguage ITextTranslatedValue.Language => Language;
        ITextItem ITextTranslatedValue.TextItem => TextItem;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TextTranslatedValue)source;
            var to = (TextTranslatedValue)copy;
            to.fTranslatedValue = from.fTranslatedValue;
            to.fLanguage = from.fLanguage;
            // These references are copied raw and still point to source-side objects until
            // ResolveReferences runs.
            to.fTextItem = from.fTextItem;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is mapped only when set, and through the property so XPO tracks the
            // change.
            if (fLanguage != null) Language = transferInfo.LookUpItem(fLanguage);
            if (fTextItem != null) TextItem = transferInfo.LookUpItem(fTextItem);
        }
    }
}
