/*
 * Language contract with a name, a culture key, a completeness flag, a company standard and
 * translated text values; Copy is typed to return ICopyable, not ILanguage.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILanguage : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinked, ILinkedOwner
    {
        string Name { get; }
        string CultureKey { get; }
        bool IsComplete { get; }
        ICompanyStandard CompanyStandard { get; }

        IEnumerable<ITextTranslatedValue> TextTranslatedValues { get; }

        ICopyable Copy();
    }
}
