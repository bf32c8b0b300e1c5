/*
 * A modal dialog for managing selection lists, with an OK button and its own Escape handling. The
 * constructor gets a button panel builder from the service locator, runs the designer setup, then
 * applies window settings and adds the button panel. An Escape press is passed to
 * EscapeKeyDownEvent subscribers instead of the base key handling, and OK closes the form with an
 * OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ninject;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class ManageSelectionListsForm : BaseModalForm, IManageSelectionListsForm
    {
        /// <summary>
        /// Raised in place of base key handling when Escape is pressed, so with no subscribers
        /// Escape does nothing here.
        /// </summary>
        public event KeyEventHandler EscapeKeyDownEvent;

        private IButtonPanelBuilder ButtonPanelBuilder { get; }

        public ManageSelectionListsForm() : base(TmForms.ManageSelectionListForm)
        {
            // Must be set before SetButtons runs, since SetButtons calls it.
            ButtonPanelBuilder = ServiceLocator.Get<IButtonPanelBuilder>();

            InitializeComponent();

            // Runs after InitializeComponent, so these settings are applied on top of the
            // designer's size and scale mode.
            SetSettings();
            SetButtons();
        }

        private void SetSettings()
        {
            AutoSize = true;
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = false;
            MinimizeBox = false;
            WindowState = FormWindowState.Normal;
            SaveRestoreBaseUC = true;
            Name = "ManageSelectionListsForm";
            Caption = Language.GetString("CaptionManageSelectionLists");
            MinimumSize = new Size(744, 400);
            ShowInTaskbar = false;
        }

        private void SetButtons()
        {
            Controls.Add(ButtonPanelBuilder.WithOkButton(SimpleButtonOkClicked).Build());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Escape or Ctrl+Escape goes to base handling
            // instead.
            if (e.KeyData == Keys.Escape)
            {
                EscapeKeyDownEvent?.Invoke(this, e);
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        private void SimpleButtonOkClicked(object sender, EventArgs eventArgs)
        {
            // Setting DialogResult before Close lets a caller of ShowDialog read the OK result.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
