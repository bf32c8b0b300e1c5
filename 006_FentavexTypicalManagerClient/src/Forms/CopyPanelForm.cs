/*
 * Shows a dialog where the user edits the name and description of an existing panel before it is
 * copied. The constructor fills both editors from the source panel. On OK, ValidateInput raises
 * OnValidateName and then, only if the name passed, OnValidateDescription; a subscriber rejects a
 * value by putting a message into the event args. If no message comes back, OnCopyPanel is raised
 * with the source panel and the edited texts and the dialog closes with DialogResult.OK; otherwise
 * an error dialog is shown and the form stays open.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Forms
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Events;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;

    /// <summary>
    /// The copy panel form.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class CopyPanelForm : BaseOKCancelForm
    {
        /// <summary>
        /// Handed unchanged to OnCopyPanel subscribers together with the edited name and
        /// description.
        /// </summary>
        private readonly Panel _panelSource;

        private IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelPanelName;
        private DevExpress.XtraEditors.TextEdit textEditPanelName;
        private DevExpress.XtraEditors.LabelControl labelPanelDesc;
        private DevExpress.XtraEditors.TextEdit textEditPanelDesc;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyPanelForm"/> class.
        /// Copy of a new panel.
        /// </summary>
        /// <param name="panelSource">
        /// Source panel.
        /// </param>
        public CopyPanelForm(Panel panelSource) : base(TmForms.CopyPanelForm)
        {
            // The editors and labels exist only after this call, so it must come before the
            // assignments below.
            InitializeComponent();
            _panelSource = panelSource;

            // These resource strings replace the placeholder texts set in InitializeComponent,
            // such as "Panel nr." on the description label.
            Text = Resources.Caption_CopyAndChangeData;
            labelPanelName.Text = Resources.Gridheader_PanelName;
            labelPanelDesc.Text = Resources.Gridheader_PanelDescription;
            textEditPanelDesc.Text = panelSource.Description;
            textEditPanelName.Text = panelSource.Name;

            // panelSource.Name must not be null because its Length is read here; selecting the
            // whole name and focusing the editor lets typing replace it.
            textEditPanelName.SelectionLength = panelSource.Name.Length;
            textEditPanelName.Select();
        }

        /// <summary>
        /// Without subscribers the name counts as valid and its error marker is left untouched.
        /// </summary>
        internal event EventHandler<ValidateEventArgs> OnValidateName;

        internal event EventHandler<ValidateEventArgs> OnValidateDescription;

        /// <summary>
        /// Raised once per successful OK, before the dialog closes.
        /// </summary>
        internal event CopyPanelEventHandler OnCopyPanel;

        /// <summary>
        /// Do methods on click Ok button.
        /// </summary>
        protected override void ButtonOKClick()
        {
            var validatMessage = ValidateInput();
            if (string.IsNullOrEmpty(validatMessage))
            {
                DoCopyPanel();
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                ShowError(validatMessage);
            }
        }

        /// <summary>
        /// Validates the input.
        /// </summary>
        private string ValidateInput()
        {
            // Only the first failure is reported: if the name check returns "Name exists", the
            // description handlers are never raised.
            var errMessage = DoValidatePanelName();

            // Check other validation only if name is valid
            if (string.IsNullOrEmpty(errMessage))
            {
                errMessage = DoValidatePanelDescription();
            }

            return errMessage;
        }

        /// <summary>
        /// Do validate Panel Name.
        /// </summary>
        /// <returns>Error message to panel name is not ok.</returns>
        private string DoValidatePanelName()
        {
            if(null == OnValidateName)
            {
                return string.Empty;
            }

            // Every subscriber runs in turn on the same args, so the message left after the last
            // handler decides the result.
            var args = new ValidateEventArgs(textEditPanelName.Text);
            OnValidateName(this, args);

            var errorType = GetMessageType(args); // basically message == error when not empty
            // An empty message with ErrorType.None clears a marker left by an earlier failed OK.
            dxErrorProviderBase.SetError(textEditPanelName, args.Message, errorType);

            return args.Message;
        }

        /// <summary>
        /// Do validate Panel Description.
        /// </summary>
        /// <returns>Error message to Panel description is not ok.</returns>
        private string DoValidatePanelDescription()
        {
            if(null == OnValidateDescription)
            {
                return string.Empty;
            }

            var args = new ValidateEventArgs(textEditPanelDesc.Text);
            OnValidateDescription(this, args);

            var errorType = GetMessageType(args); // basically message == error when not empty
            dxErrorProviderBase.SetError(textEditPanelDesc, args.Message, errorType);

            return args.Message;
        }

        /// <summary>
        /// Example: "Name exists" gives Critical, while null or "" gives None.
        /// </summary>
        private static ErrorType GetMessageType(ValidateEventArgs args)
        {
            if (!string.IsNullOrEmpty(args.Message))
            {
                return ErrorType.Critical;
            }

            return ErrorType.None;
        }

        /// <summary>
        /// Copy of panel.
        /// </summary>
        private void DoCopyPanel()
        {
            if (OnCopyPanel != null)
            {
                var args = new CopyPanelEventArgs(_panelSource, textEditPanelName.Text, textEditPanelDesc.Text);
                OnCopyPanel(this, args);
            }
        }

        private void ShowError(string message)
        {
            FormDialog.ShowErrorDialog(message);

            //now wewent the form to not close
            DialogResult = System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two label and editor rows inside the inherited panelControlContent.
        /// Initialization and layout stay suspended until the end so the settings apply as one
        /// batch. Editors stretch with the width, while MinimumSize and MaximumSize fix the height
        /// at 163 and allow widths from 229 to 1080.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEditPanelName = new DevExpress.XtraEditors.TextEdit();
            this.labelPanelName = new DevExpress.XtraEditors.LabelControl();
            this.labelPanelDesc = new DevExpress.XtraEditors.LabelControl();
            this.textEditPanelDesc = new DevExpress.XtraEditors.TextEdit();
            ((ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((ISupportInitialize)(this.textEditPanelName.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditPanelDesc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.labelPanelDesc);
            this.panelControlContent.Controls.Add(this.labelPanelName);
            this.panelControlContent.Controls.Add(this.textEditPanelName);
            this.panelControlContent.Controls.Add(this.textEditPanelDesc);
            this.panelControlContent.Size = new System.Drawing.Size(548, 63);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new System.Drawing.Point(0, 63);
            this.panelControlButtons.Size = new System.Drawing.Size(548, 41);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new System.Drawing.Size(548, 27);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Location = new System.Drawing.Point(0, 27);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            this.clientPanel.Size = new System.Drawing.Size(548, 104);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 131);
            this.ribbonStatusBar.Size = new System.Drawing.Size(548, 31);
            // 
            // textEditPanelName
            // 
            this.textEditPanelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditPanelName.Location = new System.Drawing.Point(217, 9);
            this.textEditPanelName.MenuManager = this.ribbon;
            this.textEditPanelName.Name = "textEditPanelName";
            this.textEditPanelName.Size = new System.Drawing.Size(301, 20);
            this.textEditPanelName.TabIndex = 0;
            // 
            // labelPanelName
            // 
            this.labelPanelName.AutoSize = true;
            this.labelPanelName.Location = new System.Drawing.Point(19, 12);
            this.labelPanelName.Name = "labelPanelName";
            this.labelPanelName.Size = new System.Drawing.Size(34, 13);
            this.labelPanelName.TabIndex = 1;
            this.labelPanelName.Text = "Name";
            // 
            // labelPanelDesc
            // 
            this.labelPanelDesc.AutoSize = true;
            this.labelPanelDesc.Location = new System.Drawing.Point(19, 42);
            this.labelPanelDesc.Name = "labelPanelDesc";
            this.labelPanelDesc.Size = new System.Drawing.Size(50, 13);
            this.labelPanelDesc.TabIndex = 2;
            this.labelPanelDesc.Text = "Panel nr.";
            // 
            // textEditPanelDesc
            // 
            this.textEditPanelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditPanelDesc.Location = new System.Drawing.Point(217, 40);
            this.textEditPanelDesc.MenuManager = this.ribbon;
            this.textEditPanelDesc.Name = "textEditPanelDesc";
            this.textEditPanelDesc.Size = new System.Drawing.Size(301, 20);
            this.textEditPanelDesc.TabIndex = 3;
            // 
            // CopyPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(548, 162);
            this.MaximumSize = new System.Drawing.Size(1080, 163);
            this.MinimumSize = new System.Drawing.Size(229, 163);
            this.Name = "CopyPanelForm";
            this.Text = "Change name";
            ((ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            ((ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((ISupportInitialize)(this.textEditPanelName.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditPanelDesc.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
