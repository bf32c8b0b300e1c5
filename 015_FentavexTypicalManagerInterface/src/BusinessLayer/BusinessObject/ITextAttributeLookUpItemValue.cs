/*
 * Guid-identified text look-up item value linking its text list and text item, with a deleted
 * flag, an editable description and a Remove method.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITextAttributeLookUpItemValue : IAttributeLookUpItemValue, IFentavexGuid
    {
        IAttributeLookUpItemList AttributeLookUpItemListText { get; }
        IAttributeLookUpTextItem AttributeLookUpTextItem { get; }
        bool IsDeleted { get; }
        string Description { get; set; }

        void Remove();
    }
}
