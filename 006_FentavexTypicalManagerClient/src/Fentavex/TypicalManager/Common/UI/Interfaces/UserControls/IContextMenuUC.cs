/*
 * Describes a control with a context menu and keyboard copy and paste hooks: the menu to show, a
 * menu that can be assigned by hand, Ctrl+C and Ctrl+V events, a provider of command parameters,
 * and focus state.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using DevExpress.XtraBars;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    public interface IContextMenuUC
    {
        PopupMenu ManualPopUpMenu { get; set; }
        event KeyEventHandler OnCtrlCopy;
        event KeyEventHandler OnCtrlPaste;
        Func<System.Collections.Generic.IEnumerable<object>> QueryCommandParameter { get; }
        PopupMenu PopupMenu { get; }
		bool AutoSave { get; set; }
        bool CancelAllOnEscape { get; set; }

        bool ContainsFocus { get; }
    }
}
