/*
 * Extends a grid user control for a given import type and raises status-change events for one
 * import element or for all of them.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

internal interface IObsoleteItemContextMenuExtender
{
    /// <summary>
    /// Both events use the delegate type nested in ObsoleteItemContextMenuExtender.
    /// </summary>
    event Fentavex.TypicalManager.Client.UserControls.ContextMenu.ObsoleteItemContextMenuExtender.ChangeImportElementActionStatusEvent OnChangingImportElementActionStatus;
    event Fentavex.TypicalManager.Client.UserControls.ContextMenu.ObsoleteItemContextMenuExtender.ChangeImportElementActionStatusEvent OnChangingAllImportElementActionStatus;

    void ExtendUC(IBaseGridUC baseGridUC, ImportProjectStructureType importType);
}
