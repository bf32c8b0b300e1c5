/*
 * Translatable text item: a language value and its translated values, with methods to read the
 * text for a language, validate a translation, unlink itself and set its sequence number.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITextItem : IFentavexOid
    {
        string LanguageValue { get; }
        IEnumerable<ITextTranslatedValue> TextTranslatedValues { get; }

        string GetTextValue(ILanguage language);
        string ValidateTranslatedValue(ITextTranslatedValue textTranslatedValue);
        void UnlinkSelf();
        void SetSequenceNumber(int sequenceNumber);
    }
}
