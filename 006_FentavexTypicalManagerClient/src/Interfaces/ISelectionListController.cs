/*
 * Declares a split view controller and form presenter for selection lists that can be shown as a
 * popup.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using System;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISelectionListController : ISplitViewController, IFormPresenter
  {
    event CanDeleteItemsEventHandler CanDeleteItems;

    IAttributeLookUpItemList ShowAsPopup();

    /// <summary>
    /// This variant targets one list by identifier and returns nothing.
    /// </summary>
    void ShowAsPopup( Guid lookUpListId );
  }
}
