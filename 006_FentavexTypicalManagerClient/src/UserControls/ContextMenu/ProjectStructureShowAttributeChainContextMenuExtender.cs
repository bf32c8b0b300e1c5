/*
 * Adds a "Show Attribute Chain" entry to a context menu that opens the attribute chains form for a
 * single selected attribute. The menu helper and the product controller are fetched from the
 * service locator when needed rather than injected. Both must therefore be registered before the
 * menu is built or clicked. A progress dialog is shown around the form call and closed in a
 * finally block, so it also closes when the call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Extensions;

// ReSharper disable once CheckNamespace
namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

internal class ProjectStructureShowAttributeChainContextMenuExtender : IProjectStructureShowAttributeChainContextMenuExtender
{
    #region Constructor

    public ProjectStructureShowAttributeChainContextMenuExtender()
    {
    }

    #endregion

    #region IContextMenuExtender Implementation

    public void ExtendUC(IContextMenuUC userControl)
    {
      ServiceLocator.Get<IContextMenuHelper>().AddContextMenuItem(userControl,
        "Show Attribute Chain", ShowAttributeChain, CanExecute, IsVisible);
    }

    #endregion

    #region Private Methods

    private void ShowAttributeChain(IEnumerable<object> selection)
    {
      List<object> list = selection?.ToList();
      // Proceeds only when exactly one object is selected and it is an attribute. A null or empty
      // selection, two items, or a non-attribute item returns without showing anything.
      if (list?.Count != 1 || list.First() is not IAttributeBase item)
        return;

      try
      {
        DialogProgressController.Instance.ShowForm(WaitAction.AttributeLink);
        ServiceLocator.Get<IProductController>().ShowAttributeChainsForm(item);
      }
      finally
      {
        DialogProgressController.Instance.CloseForm();
      }
    }

    private bool CanExecute(IEnumerable<object> selection)
    {
      // Counts only attribute items among everything selected. A selection of one attribute plus
      // other objects passes here, but the single-item check in ShowAttributeChain rejects it.
      return selection.OfType<IAttributeBase>().Count() == 1;
    }

    private bool IsVisible(IEnumerable<object> a)
    {
      // Visibility never depends on the selection.
      return true;
    }

    #endregion
}
