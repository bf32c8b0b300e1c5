/*
 * Declares the contract for values inside look-up item lists and for copying or finding whole
 * lists. Numeric values are handled through the XPO entity types directly, while text values go
 * through interfaces. Copying and finding take an XPO UnitOfWork the caller supplies.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeLookUpItemRepository
{
    XPCollection<AttributeLookUpItemValueNumeric> GetNumericItemValues(AttributeLookUpItemListNumeric itemList);
    /// <summary>
    /// The value is placed at an int position within the text list. This contract does not state
    /// the valid range.
    /// </summary>
    ITextAttributeLookUpItemValue AddTextItemValue(IAttributeLookUpItemListText itemList, ITextAttributeLookUpItemValue value, int position);
    ITextAttributeLookUpItemValue CreateTextItemValue(Session session, IAttributeLookUpItemListText itemList);
    AttributeLookUpItemValueNumeric CreateNumericItemValue(AttributeLookUpItemListNumeric itemList);
    /// <summary>
    /// This overload also takes an existing numeric value as source, next to the target list.
    /// </summary>
    AttributeLookUpItemValueNumeric CreateNumericItemValue(AttributeLookUpItemListNumeric itemList, AttributeLookUpItemValueNumeric source);
    IEnumerable<ITextAttributeLookUpItemValue> GetTextItemValues(IAttributeLookUpItemListText itemList);
    bool IsTranslated(ITextTranslatedValue value);
    AttributeLookUpItemList CopyItemList(UnitOfWork unitOfWork, AttributeLookUpItemList source, ITransferInfo transferInfo);
    /// <summary>
    /// FindItemList needs two Guids, a relation id and a list id, not the list id alone.
    /// </summary>
    AttributeLookUpItemList FindItemList(UnitOfWork unitOfWork, Guid relationId, Guid itemListId);
    IEnumerable<AttributeLookUpItemListText> GetTextItemLists();
    IEnumerable<AttributeLookUpItemListText> GetTextItemLists(CompanyStandard company);
    IEnumerable<ITextItem> GetTextItemsForCompany(CompanyStandard company);
}
