/*
 * Modal dialog for editing attribute definitions: a table panel exposed to callers through
 * IAttributeDefinitionForm, plus OK and Cancel buttons from an IButtonPanelBuilder. Each
 * constructor runs the same initialization and then sets the caption, either from an
 * AttributeMutation value or, for the comment overload, from the relation-type caption while
 * revealing the comment row. OK does not close the form; it only raises ButtonOkClicked, and the
 * subscriber can mark errors through the shared DXErrorProvider and end the dialog with
 * SetDialogResult. The IFormBase members forward to the underlying Form, so callers can drive it
 * through the interface alone.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Utils.Enums;
using TmTranslations = Fentavex.TypicalManager.Client.Properties.Resources;


namespace Fentavex.TypicalManager.Client.Forms.AttributeDefinition
{
    public sealed partial class AttributeDefinitionForm : BaseModalForm, IAttributeDefinitionForm
    {
        /// <summary>
        /// Resolved before InitializeComponent and used once, by SetButtons.
        /// </summary>
        private IButtonPanelBuilder fButtonPanelBuilder;

        /// <summary>
        /// Keeps the caption set by the designer.
        /// </summary>
        public AttributeDefinitionForm() : base(TmForms.NewAttributeDefinitionForm)
        {
            Initialize();
        }

        public AttributeDefinitionForm(AttributeMutation attributeMutation) : base(TmForms.NewAttributeDefinitionForm)
        {
            Initialize();
            // Must follow Initialize, otherwise InitializeComponent would reset Caption to the
            // designer value.
            SetCaption(attributeMutation);
        }

        public AttributeDefinitionForm(string comment) : base(TmForms.NewAttributeDefinitionForm)
        {
            Initialize();
            Caption = TmTranslations.Caption_SelectAttributeRelationType;
            commentLabel.Text = comment;
            commentLabel.Visible = true;
            // Row 0 holds commentLabel and is created hidden by the designer, so without this the
            // comment stays invisible even though the label itself is visible.
            baseTablePanel.Rows[0].Visible = true;
        }

        /// <summary>
        /// Raised on OK; the form stays open until a handler sets a dialog result.
        /// </summary>
        public event EventHandler ButtonOkClicked;

        /// <summary>
        /// Order matters: the builder must exist before SetButtons, and SetButtons runs after
        /// InitializeComponent so the button panel is added next to the designer-built controls.
        /// </summary>
        private void Initialize()
        {
            fButtonPanelBuilder = ServiceLocator.Resolve<IButtonPanelBuilder>();
            InitializeComponent();
            SetButtons();
        }

        private void SetCaption(AttributeMutation attributeMutation)
        {
            switch (attributeMutation)
            {
                case AttributeMutation.New:
                    Caption = TmTranslations.Caption_NewAttributeDefinition;
                    break;
                case AttributeMutation.Edit:
                    Caption = TmTranslations.Caption_EditAttributeDefinition;
                    break;
                case AttributeMutation.Copy:
                    Caption = TmTranslations.Caption_CopyAttributeDefinition;
                    break;
                default:
                    // Any other value, including an undefined cast, throws; the message names the
                    // enum type, not the value.
                    throw new NotSupportedException(attributeMutation.GetType() + " is not supported.");
            }
        }

        private void SetButtons()
        {
            // The OK and Cancel handlers are wired here rather than in the designer.
            Controls.Add(fButtonPanelBuilder
                        .WithOkButton(SimpleButtonOkClicked)
                        .WithCancelButton(SimpleButtonCancelClicked)
                        .Build());
        }

        #region IAttributeDefinitionForm Members

        /// <summary>
        /// Callers place their editors in this panel, laid out as two 26-pixel columns and rows of
        /// 26, 275 and 200 pixels.
        /// </summary>
        IFentavexTablePanel IAttributeDefinitionForm.GetBaseUserControl()
        {
            return baseTablePanel;
        }

        void IAttributeDefinitionForm.SetError(Control control, string errorMessage, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
        {
            dxErrorProviderBase.SetError(control, errorMessage, errorType);
        }

        void IAttributeDefinitionForm.SetDialogResult(DialogResult dialogResult)
        {
            // On a modal form, setting any value other than None closes it, and ShowDialog returns
            // that value.
            DialogResult = dialogResult;
        }

        DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider IAttributeDefinitionForm.GetDxErrorProvider()
        {
            return dxErrorProviderBase;
        }

        /// <summary>
        /// The index must exist in the panel's column collection, which the designer fills with
        /// indexes 0 and 1.
        /// </summary>
        void IAttributeDefinitionForm.HideColumn(int columnIndex)
        {
            baseTablePanel.Columns[columnIndex].Visible = false;
        }

        void IAttributeDefinitionForm.HideRow(int rowIndex)
        {
            // Valid rows are 0 to 2; hiding row 0 undoes the reveal done by the comment
            // constructor.
            baseTablePanel.Rows[rowIndex].Visible = false;
        }

        #endregion

        #region IFormBase Members

        /// <summary>
        /// Occurs before the form is closed.
        /// </summary>
        event CancelEventHandler IFormBase.Closing
        {
            // Each interface event forwards subscriptions to the form's own event, so a handler
            // added through IFormBase fires from the real form.
            add
            {
                Closing += value;
            }
            remove
            {
                Closing -= value;
            }
        }

        /// <summary>
        /// Occurs when the form is closed.
        /// </summary>
        event EventHandler IFormBase.Closed
        {
            add
            {
                Closed += value;
            }
            remove
            {
                Closed -= value;
            }
        }

        /// <summary>
        /// Occurs whenever the form is first displayed.
        /// </summary>
        event EventHandler IFormBase.Shown
        {
            add
            {
                Shown += value;
            }
            remove
            {
                Shown -= value;
            }
        }

        /// <summary>
        /// Occurs before a form is closed.
        /// </summary>
        event FormClosingEventHandler IFormBase.FormClosing
        {
            add
            {
                FormClosing += value;
            }
            remove
            {
                FormClosing -= value;
            }
        }

        /// <summary>
        /// Occurs after a form is closed.
        /// </summary>
        event FormClosedEventHandler IFormBase.FormClosed
        {
            add
            {
                FormClosed += value;
            }
            remove
            {
                FormClosed -= value;
            }
        }

        /// <summary>
        /// Occurs before a form is displayed for the first time.
        /// </summary>
        event EventHandler IFormBase.Load
        {
            add
            {
                Load += value;
            }
            remove
            {
                Load -= value;
            }
        }

        /// <summary>
        ///  Height
        /// </summary>
        int IFormBase.Height
        {
            get { return Height; }
        }

        /// <summary>
        ///  Width
        /// </summary>
        int IFormBase.Width
        {
            get { return Width; }
        }

        bool IFormBase.Visible
        {
            // Reads the Control property through base rather than through the interface member.
            get { return base.Visible; }
        }

        /// <summary>
        /// Method to show the form.
        /// </summary>
        void IFormBase.Show()
        {
            base.Show();
        }

        /// <summary>
        /// Method to close the form.
        /// </summary>
        void IFormBase.Close()
        {
            base.Close();
        }

        /// <summary>
        /// Show the form as a modal dialog box.
        /// </summary>
        DialogResult IFormBase.ShowDialog()
        {
            return base.ShowDialog();
        }

        /// <summary>
        /// DialogResult
        /// </summary>
        DialogResult IFormBase.DialogResult
        {
            get { return base.DialogResult; }
        }

        #endregion


        private void SimpleButtonOkClicked(object sender, EventArgs e)
        {
            // The sender from the builder's OK button is passed through unchanged; nothing happens
            // when there are no subscribers.
            ButtonOkClicked?.Invoke(sender, e);
        }

        private void SimpleButtonCancelClicked(object sender, EventArgs e)
        {
            // Sets no DialogResult itself; a form shown with ShowDialog then reports Cancel.
            Close();
        }
    }
}
