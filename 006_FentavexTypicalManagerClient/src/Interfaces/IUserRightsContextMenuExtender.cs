/*
 * Extends a context menu user control given a permission flag, and raises OnOpenControlCenter.
 */
#region

using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IUserRightsContextMenuExtender
    {
        event EventHandler OnOpenControlCenter;
        void ExtendUC(IContextMenuUC userControl, bool hasPermission);
    }
}
