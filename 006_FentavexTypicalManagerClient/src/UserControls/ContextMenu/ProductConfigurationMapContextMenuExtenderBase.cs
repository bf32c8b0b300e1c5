/*
 * Adds four entries to a context-menu user control through the injected helper: zoom to fit,
 * expand the selected nodes, expand all and collapse all. Each click is turned into an event that
 * other code subscribes to. Only the expand-node entry passes the selection on; the other three
 * raise their events with empty arguments. Subclasses override ExtendUC and call it first, so
 * these entries are registered before their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;
using Fentavex.TypicalManager.Common.UI.Events;
using LocalizedResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;
using Validate = Fentavex.TypicalManager.Guard;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
  public class ProductConfigurationMapContextMenuExtenderBase : IProductConfigurationMapContextMenuExtenderBase
  {
    public event EventHandler ZoomToFit;
    public event ItemsEventHandler<IProductConfigurationViewElement> ExpandNode;
    public event EventHandler ExpandAll;
    public event EventHandler CollapseAll;

    public ProductConfigurationMapContextMenuExtenderBase(IContextMenuHelper contextMenuHelper)
    {
      Validate.BeNotNull(contextMenuHelper, "IContextMenuHelper");

      // The helper is kept for the object's lifetime and exposed to subclasses, which register
      // their own entries through it.
      ContextMenuHelper = contextMenuHelper;
    }

    protected IContextMenuHelper ContextMenuHelper { get; }

    public virtual void ExtendUC(IContextMenuUC userControl)
    {
      // Both predicates return true for any selection, so none of these four entries depends on
      // what is selected. Only zoom to fit gets a shortcut, Ctrl+Alt+Z, and the trailing numbers 1
      // to 4 are passed in the order the entries are added.
      ContextMenuHelper.AddContextMenuItem(userControl, LocalizedResourceHelper.GetResourceString("Caption_ZoomToFit"), ExecuteZoomToFit, x => true, x => true, false, 1, new BarShortcut(Keys.Z | Keys.Control | Keys.Alt));
      ContextMenuHelper.AddContextMenuItem(userControl, LocalizedResourceHelper.GetResourceString("CaptionExpandItems"), ExecuteExpandNode, x => true, x => true, false, 2);
      ContextMenuHelper.AddContextMenuItem(userControl, LocalizedResourceHelper.GetResourceString("CaptionExpandAll"), ExecuteExpandAll, x => true, x => true, false, 3);
      ContextMenuHelper.AddContextMenuItem(userControl, LocalizedResourceHelper.GetResourceString("CaptionCollapseAll"), ExecuteCollapseAll, x => true, x => true, false, 4);
    }

    private void ExecuteZoomToFit(IEnumerable<object> items)
    {
      ZoomToFit?.Invoke(this, EventArgs.Empty);
    }

    private void ExecuteExpandNode(IEnumerable<object> items)
    {
      // OfType drops any selected object that is not a view element, and ToList gives handlers a
      // fixed list. An empty selection yields an empty list, never null.
      ExpandNode?.Invoke(this, new ItemsEventArgs<IProductConfigurationViewElement>(items.OfType<IProductConfigurationViewElement>().ToList()));
    }

    private void ExecuteExpandAll(IEnumerable<object> items)
    {
      ExpandAll?.Invoke(this, EventArgs.Empty);
    }

    private void ExecuteCollapseAll(IEnumerable<object> items)
    {
      CollapseAll?.Invoke(this, EventArgs.Empty);
    }
  }
}
