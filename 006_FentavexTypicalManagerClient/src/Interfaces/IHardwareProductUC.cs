/*
 * A database tree list that also has a context menu. It raises events to show a hardware
 * configuration and to validate tree list nodes, and can reset whether its configure button can
 * run.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces;

public interface IHardwareProductUC: IBaseDBTreeListUC, IContextMenuUC
{
    event ItemEventHandler<IHardwareProduct> ShowHardwareConfiguration;
    event OnValidTreeListNodeEventHandler OnValidTreeListNode;
    
    void ResetConfigureButtonCanExecute();
}
