/*
 * One translation of a text item in a given language; its value is editable, can be validated and
 * can be removed.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITextTranslatedValue : IFentavexOid
    {
        string TranslatedValue { get; set; }

        ILanguage Language { get; }
        ITextItem TextItem { get; }

        string GetValidationTextOfTranslatedValue();
        void Remove();
    }
}
