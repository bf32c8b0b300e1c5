/*
 * Extends a context menu user control and raises OnConfigure with the chosen hardware product.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces;

public interface IHardwareConfigurationContextMenuExtender
{
    event ItemEventHandler<IHardwareProduct> OnConfigure;
    void ExtendUC(IContextMenuUC contextMenuUC);
}
