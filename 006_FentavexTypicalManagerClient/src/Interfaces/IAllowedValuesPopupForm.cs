/*
 * Contract for a base form that raises allow-all, select-all and manage-selection-lists events and
 * hosts the user controls added to it.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAllowedValuesPopupForm
        : IFormBase
    {
        event EventHandler AllowAllClicked;
        event EventHandler SelectAllClicked;
        event EventHandler ManageSelectionLists;

        void AddUserControl(IBaseUC userControl);
    }
}
