/*
 * A generic context menu extender that raises OnExecuteConfiguration with an item of the
 * constrained product structure type.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationContextMenuExtender;

/// <summary>
/// T must implement IProductStructureBase.
/// </summary>
public interface IProductConfigurationContextMenuExtender<T> : IContextMenuExtender where T : IProductStructureBase
{
    event ItemEventHandler<T> OnExecuteConfiguration;
        
    void ExtendUC(IContextMenuUC userControl);
}
