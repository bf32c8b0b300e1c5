using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// The allowed values of a selection list: the caller adds the values grid; the buttons allow all values,
    /// select all (only where items can be selected) and manage the selection lists.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class AllowedValuesPopupForm : BaseOKCancelForm, IAllowedValuesPopupForm
    {
        public AllowedValuesPopupForm(bool canSelectItems)
        {
            AddButton("Caption_AllowAll", (sender, e) => AllowAllClicked?.Invoke(this, e));
            if (canSelectItems)
            {
                AddButton("Caption_SelectAll", (sender, e) => SelectAllClicked?.Invoke(this, e));
            }
            AddButton("Caption_ManageSelectionLists", (sender, e) => ManageSelectionLists?.Invoke(this, e));
        }

        public event EventHandler AllowAllClicked;

        public event EventHandler SelectAllClicked;

        public event EventHandler ManageSelectionLists;

        public override PanelControl ContentPanel => panelControlContent;

        private void AddButton(string caption, EventHandler click)
        {
            var button = new SimpleButton { Text = Resources.GetString(caption), Dock = DockStyle.Left, AutoSize = true };
            button.Click += click;
            panelControlButtons.Controls.Add(button);
        }
    }
}
