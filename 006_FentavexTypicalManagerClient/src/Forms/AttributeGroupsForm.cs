/*
 * Builds a dialog on the AttributeGroups form setting with two added buttons whose clicks are
 * forwarded as events. The form itself does nothing with the groups.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// The attribute groups dialog: the caller adds the groups grid; New and Delete are reported to it.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class AttributeGroupsForm : BaseOKForm, IAttributeGroupsForm
    {
        public AttributeGroupsForm() : base(TmForms.AttributeGroups)
        {
            // Both events are raised with the form as sender instead of the button, and nothing
            // happens when there is no subscriber.
            AddButton("Caption_Delete", (sender, e) => DeleteButtonClicked?.Invoke(this, e));
            AddButton("Caption_New", (sender, e) => NewButtonClicked?.Invoke(this, e));
        }

        public event EventHandler DeleteButtonClicked;

        public event EventHandler NewButtonClicked;

        /// <summary>
        /// Exposes the designer's content panel as the base form's ContentPanel, which is where
        /// callers put the groups grid.
        /// </summary>
        public override PanelControl ContentPanel => panelControlContent;

        private void AddButton(string caption, EventHandler click)
        {
            // caption is a resource key read through Resources.GetString when the button is
            // created, not display text. Each button docks left inside the button panel.
            var button = new SimpleButton { Text = Resources.GetString(caption), Dock = DockStyle.Left };
            button.Click += click;
            panelControlButtons.Controls.Add(button);
        }
    }
}
