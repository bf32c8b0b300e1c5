/*
 * A context menu extender for the configuration map that raises zoom-to-fit, expand-all and
 * collapse-all, and expands chosen view elements.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;

public interface IProductConfigurationMapContextMenuExtenderBase : IContextMenuExtender
{
    event EventHandler ZoomToFit;
    event EventHandler ExpandAll;
    event EventHandler CollapseAll;
    /// <summary>
    /// Carries the view elements to expand.
    /// </summary>
    event Common.UI.Events.ItemsEventHandler<Common.UI.Interfaces.ClientEntity.IProductConfigurationViewElement> ExpandNode;
        
    void ExtendUC(IContextMenuUC userControl);
}
