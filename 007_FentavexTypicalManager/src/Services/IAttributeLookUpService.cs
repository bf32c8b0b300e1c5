using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The selection lists (look-up item lists) of the company standard and their values.
    /// </summary>
    public interface IAttributeLookUpService
    {
        IEnumerable<IAttributeLookUpItemList> GetSelectionLists();

        IEnumerable<IAttributeLookUpItemList> GetLookUpItemsList();

        IEnumerable<IAttributeLookUpItemList> GetAttributeLookUpItemListModel();

        IEnumerable<INumericAttributeLookUpItemValue> GetAttributeLookUpItemValueNumericModel(IAttributeLookUpItemListNumeric attributeLookUpItemList);

        void AddValueToAttributeLookUp(IAttributeLookUpItemListNumeric attributeLookUpItemList, INumericAttributeLookUpItemValue value);

        /// <summary>
        /// Whether the items may be deleted; usedItems counts the uses of each item that is used.
        /// </summary>
        CanDelete CanDelete(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usedItems);

        /// <summary>
        /// Whether selection list items that products use as unique values may be deleted; usedItems counts the uses.
        /// </summary>
        CanDelete GetProductUniqueSelectionListCanDeleteStatus(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usedItems);

        CanDelete LookUpItemsInUse(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usedItems);

        bool HasAllowedAttributeLookUp(IEnumerable<IAttributeRelatable> attributes);
    }
}
