/*
 * Extends a grid user control with a context menu entry that raises
 * ShowCreateModulesFormEventHandler with the selected typical items.
 */
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

public interface IModuleContextMenuExtender
{
    event ItemsEventHandler<ITypicalBase> ShowCreateModulesFormEventHandler;
    void ExtendUC(IBaseGridUC baseGridUC);
}
