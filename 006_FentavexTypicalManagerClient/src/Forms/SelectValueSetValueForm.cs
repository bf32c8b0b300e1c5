/*
 * Modal form that hosts a grid of value set values and lets the caller read the row the user has
 * focused. InitForm must be called after construction to add the button panel: a read-only form
 * gets only a Close button, otherwise OK and Cancel. OK does not close the form; it only raises
 * OnOkButtonClicked, so closing is left to the subscriber, which can call GetFocusedValueSetValue
 * first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SelectValueSetValueForm : BaseModalForm, ISelectValueSetValueForm
    {
        private IContainer components;

        public SelectValueSetValueForm()
            : base(TmForms.SelectValueSetValueForm)
        {
            InitializeComponent();
        }

        public event EventHandler OnOkButtonClicked;

        private IButtonPanelBuilder fButtonPanelBuilder;

        /// <summary>
        /// The builder is resolved from the service locator on first use and cached for later
        /// calls.
        /// </summary>
        private IButtonPanelBuilder ButtonPanelBuilder => fButtonPanelBuilder ?? (fButtonPanelBuilder = ServiceLocator.Resolve<IButtonPanelBuilder>());

        public void InitForm(bool isReadOnly)
        {
            InitDisplay();
            AddButtons(isReadOnly);
        }

        private void InitDisplay()
        {
            MaximizeBox = true;
        }

        private void AddButtons(bool isReadOnly)
        {
            if (isReadOnly)
            {
                Controls.Add(ButtonPanelBuilder.WithCloseButton(CloseButtonClicked).Build());
                return;
            }
            Controls.Add(ButtonPanelBuilder.WithOkButton(OkButtonClicked).WithCancelButton(CancelButtonClicked).Build());
        }

        private void OkButtonClicked(object sender, EventArgs e)
        {
            // Raises the event with no data; nothing happens if no one has subscribed.
            OnOkButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        private void CancelButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void CloseButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns the focused row of the one grid user control in the content panel, or null when
        /// there is no such control; SingleOrDefault throws if the panel holds more than one.
        /// </summary>
        public object GetFocusedValueSetValue()
        {
            var ucDetails = ContentPanel.Controls.OfType<IBaseGridUC>().SingleOrDefault();
            return ucDetails?.GridView.GetFocusedRow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Text = "SelectValueSetValueForm";
        }
    }
}
