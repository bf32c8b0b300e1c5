/*
 * Extends a context menu user control and raises ValueSetActivated, whose delegate type is nested
 * in ToggleValueSetContextMenuExtender.
 */
#region

using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  using Fentavex.TypicalManager.Client.UserControls.ContextMenu;

  interface IToggleValueSetContextMenuExtender
  {
    event ToggleValueSetContextMenuExtender.OnValueSetActivated ValueSetActivated;
    void ExtendUC(IContextMenuUC userControl);
  }
}
