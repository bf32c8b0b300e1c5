/*
 * Lookup list item that renders its value for a given ILanguage, exposes a display text, reports
 * use through the IsInUse method, and types CompanyStandard as ILibrary.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILookUpListItem : ILookUpListItemBase, ILinkedOwner, IReferable
    {
        ILibrary CompanyStandard { get; }

        string GetValueAsText(ILanguage language);
        string DisplayText { get; }
        bool IsInUse();
    }
}
