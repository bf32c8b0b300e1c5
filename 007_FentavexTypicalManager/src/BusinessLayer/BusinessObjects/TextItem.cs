/*
 * Keeps a text as a default-language value plus translations, and answers lookups and duplicate
 * checks over those translations. The translations are aggregated, so deleting the item deletes
 * them too. The item's fields are stored in the parent class's table.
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
    /// A text with its translations per language.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class TextItem : FentavexOid, ITextItem
    {
        [Persistent("LanguageValue")]
        private string fLanguageValue;

        protected TextItem(Session session) : base(session) { }

        protected TextItem(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fLanguageValue")]
        public string LanguageValue { get => fLanguageValue; set => SetPropertyValue(nameof(LanguageValue), ref fLanguageValue, value); }

        [Association("TextItem-TextTranslatedValue"), Aggregated]
        public XPCollection<TextTranslatedValue> TextTranslatedValues => GetCollection<TextTranslatedValue>(nameof(TextTranslatedValues));

        /// <summary>
        /// Returns the translation's text, or LanguageValue when there is no translation or its
        /// value is null. For example, with only an English translation, asking for German returns
        /// LanguageValue. If a language appears twice, the first match wins.
        /// </summary>
        public string GetTextValue(ILanguage language) => TextTranslatedValues.FirstOrDefault(t => t.Language == language)?.TranslatedValue ?? LanguageValue;
        /// <summary>The translation into the language; null when the text has none yet.</summary>
        public TextTranslatedValue GetTranslatedText(ILanguage language) => TextTranslatedValues.FirstOrDefault(t => t.Language == language);
        /// <summary>
        /// Reports a clash when another translation of this item has the same language and text as
        /// the given one. The given translation is skipped by reference, so it never clashes with
        /// itself. Returns the catalog message on a clash and an empty string otherwise.
        /// </summary>
        public string ValidateTranslatedValue(ITextTranslatedValue textTranslatedValue) => TextTranslatedValues.Any(t => t != textTranslatedValue && t.Language == textTranslatedValue.Language && t.TranslatedValue == textTranslatedValue.TranslatedValue) ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : string.Empty;
        /// <summary>
        /// Subclasses may override this. The default deletes the item, and with it its aggregated
        /// translations.
        /// </summary>
        public virtual void UnlinkSelf() => Delete();

        IEnumerable<ITextTranslatedValue> ITextItem.TextTranslatedValues => TextTranslatedValues;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TextItem)source;
            var to = (TextItem)copy;
            // Only the default-language text is copied; this method does not carry over the
            // translations.
            to.fLanguageValue = from.fLanguageValue;
        }
    }
}
