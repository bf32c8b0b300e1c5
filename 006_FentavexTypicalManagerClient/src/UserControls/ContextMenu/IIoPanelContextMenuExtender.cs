/*
 * Context-menu extender that extends a given context-menu user control and exposes OnExport and
 * OnImport events for subscribers.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

public interface IIoPanelContextMenuExtender : IContextMenuExtender
{
    event EventHandler OnExport;
    event EventHandler OnImport;
    void ExtendUC(IContextMenuUC userControl); 
}
