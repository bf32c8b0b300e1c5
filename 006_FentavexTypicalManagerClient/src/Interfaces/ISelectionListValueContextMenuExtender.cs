/*
 * Declares an extender that adds entries to a context menu control. It raises events carrying the
 * items whose selected or allowed status should change.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISelectionListValueContextMenuExtender
  {
    event ItemsEventHandler<ISelectableAttributeLookupItemBaseValue> SetItemsSelectedStatusEventHandler;
    event ItemsEventHandler<ISelectableAttributeLookupItemBaseValue> SetItemsAllowedStatusEventHandler;

    void ExtendUC( IContextMenuUC contextMenuUC, bool canSelect );
  }
}
