/*
 * Declares the contract for look-up item lists. It covers listing them, creating one from a name,
 * description and type with no session, an IContextSession or an XPO Session, reading and adding
 * numeric values, and checking whether items can be deleted.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeLookUpItemListRepository
{
    IEnumerable<IAttributeLookUpItemList> GetItemLists();
    /// <summary>
    /// Usages is an out parameter, so the implementation must assign it before returning normally,
    /// and callers receive it alongside the CanDelete verdict.
    /// </summary>
    CanDelete CheckDeletable(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usages);
    IEnumerable<INumericAttributeLookUpItemValue> GetNumericValues(IAttributeLookUpItemListNumeric itemList);
    AttributeLookUpItemList CreateItemList(string name, string description, AttributeLookUpItemListType type);
    AttributeLookUpItemList CreateItemList(string name, string description, AttributeLookUpItemListType type, IContextSession session);
    AttributeLookUpItemList CreateItemList(string name, string description, AttributeLookUpItemListType type, Session session);
    INumericAttributeLookUpItemValue AddNumericValue(IAttributeLookUpItemListNumeric itemList, INumericAttributeLookUpItemValue value);
    /// <summary>
    /// Creating a numeric value needs only a session. Attaching it to a list is a separate
    /// AddNumericValue call.
    /// </summary>
    INumericAttributeLookUpItemValue CreateNumericValue(IContextSession session);
}
