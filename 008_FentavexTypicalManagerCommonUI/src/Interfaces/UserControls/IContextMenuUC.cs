/*
 * Contract for controls with a popup menu: their focus state, the PopupMenu, and a callback
 * supplying command parameters.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraBars;

    public interface IContextMenuUC
    {
        bool ContainsFocus { get; }

        Func<IEnumerable<object>> QueryCommandParameter { get; }
        PopupMenu PopupMenu { get; }
    }
}
