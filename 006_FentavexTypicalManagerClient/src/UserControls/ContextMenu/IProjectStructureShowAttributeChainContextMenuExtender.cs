/*
 * Context-menu extender with a single operation that extends a given context-menu user control.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

public interface IProjectStructureShowAttributeChainContextMenuExtender : IContextMenuExtender
{
    void ExtendUC(IContextMenuUC userControl);
}
