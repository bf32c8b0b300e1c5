/*
 * Shows a dialog where the user edits the name and id of a project to be copied. The constructor
 * fills both editors from its arguments. On OK, ValidateInput raises OnValidateProjectName and
 * then, only if the name passed, OnValidateProjectId; a subscriber rejects a value by putting a
 * message into the event args. If no message comes back, the dialog closes with DialogResult.OK
 * and the caller reads the edited values through ProjectName and ProjectId. Otherwise an error
 * dialog is shown and the form stays open.
 */
namespace Fentavex.TypicalManager.Client.Forms
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Fentavex.TypicalManager.Client.Events;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Resources_Shared = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The copy project form.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class CopyProjectForm : BaseOKCancelForm
    {
        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Editor read by ProjectName; it starts with the name passed to the constructor.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditProjectName;
        /// <summary>
        /// Editor read by ProjectId; it starts with the projectId argument.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditProjectId;
        private DevExpress.XtraEditors.LabelControl labelProjectNr;
        private DevExpress.XtraEditors.LabelControl labelProjectName;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyProjectForm"/> class. 
        /// Copy of a new probject.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="projectId">
        /// The project Id.
        /// </param>
        public CopyProjectForm(string name, string projectId) : base(TmForms.CopyProjectForm)
        {
            // The editors exist only after this call, so it must come before the assignments
            // below.
            this.InitializeComponent();

            // Resource strings replace the placeholder texts "Name" and "Project nr." set in
            // InitializeComponent.
            Text = Resources_Shared.Caption_CopyAndChangeData;
            labelProjectName.Text = Resources_Shared.Gridheader_ProjectName;
            labelProjectNr.Text = Resources_Shared.Gridheader_ProjectID;

            textEditProjectId.Text = projectId;
            textEditProjectName.Text = name;

            // name must not be null because its Length is read; the whole name is selected and
            // focused so typing replaces it.
            textEditProjectName.SelectionLength = name.Length;
            textEditProjectName.Select();
        }

        /// <summary>
        /// The on validate project name.
        /// </summary>
        public event EventHandler<ValidateEventArgs> OnValidateProjectName;

        /// <summary>
        /// The on validate project id.
        /// </summary>
        public event EventHandler<ValidateEventArgs> OnValidateProjectId;

        /// <summary>
        /// Gets the project name.
        /// </summary>
        public string ProjectName { get { return textEditProjectName.Text; } }

        /// <summary>
        /// Gets the project id.
        /// </summary>
        public string ProjectId { get { return textEditProjectId.Text; } }

        #region BaseOKCancelForm - Button methods

        /// <summary>
        /// Do methods on click Ok button.
        /// </summary>
        protected override void ButtonOKClick()
        {
            // Nothing is copied here: a successful OK only closes the dialog, leaving the caller
            // to act on ProjectName and ProjectId.
            var validatMessage = this.ValidateInput();
            if (string.IsNullOrEmpty(validatMessage))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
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
            // The name is checked first; if it fails, for example with "Name exists", the id
            // handlers are not raised and only that message is shown.
            var message = DoValidateProjectName();
            
            if(string.IsNullOrEmpty(message))
            {
                message = DoValidateProjectId();
            }
            return message;
        }

        /// <summary>
        /// Do validate Project Id.
        /// </summary>
        /// <returns>Check message to project id is not ok.</returns>
        private string  DoValidateProjectId()
        {
            // With no subscriber the id counts as valid and its error marker is left untouched.
            if(null != OnValidateProjectId)
            {
                var args = new ValidateEventArgs(this.textEditProjectId.Text);
                OnValidateProjectId(this, args);

                if (!string.IsNullOrEmpty(args.Message))
                {
                    // This overload passes no error type, unlike the name check, which marks its
                    // error Critical explicitly.
                    dxErrorProviderBase.SetError(textEditProjectId, args.Message);
                }
                else
                {
                    // Clearing with ErrorType.None removes a marker left by an earlier failed OK.
                    dxErrorProviderBase.SetError(textEditProjectId, args.Message, ErrorType.None); 
                }
                return args.Message;
            }
            return string.Empty;
        }

        /// <summary>
        /// Do validate Project Name.
        /// </summary>
        /// <returns>Check message to project name is not ok.</returns>
        private string DoValidateProjectName()
        {
            // Every subscriber runs in turn on the same args, so the message left after the last
            // handler decides the result.
            if(null != OnValidateProjectName)
            {
                var args = new ValidateEventArgs(this.textEditProjectName.Text);
                OnValidateProjectName(this, args);

                if (!string.IsNullOrEmpty(args.Message))
                {
                    dxErrorProviderBase.SetError(textEditProjectName, args.Message, ErrorType.Critical);
                }
                else
                {
                    dxErrorProviderBase.SetError(textEditProjectName, args.Message, ErrorType.None);
                }

                return args.Message;
            }
            return string.Empty;
        }


        private void ShowError(string message)
        {
            FormDialog.ShowErrorDialog(message);

            //now wewent the form to not close
            this.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, and base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two label and editor rows inside the inherited panelControlContent.
        /// Initialization and layout stay suspended until the end so the settings apply as one
        /// batch. Unlike the panel dialog, this form turns on AutoSize, sets MinimumSize to 0 by 0
        /// and moves the OK and Cancel buttons to x 77 and 175. Tab order runs from the name editor
        /// (0) to the id editor (3).
        /// </summary>
        private void InitializeComponent()
        {
            this.textEditProjectName = new DevExpress.XtraEditors.TextEdit();
            this.textEditProjectId = new DevExpress.XtraEditors.TextEdit();
            this.labelProjectName = new DevExpress.XtraEditors.LabelControl();
            this.labelProjectNr = new DevExpress.XtraEditors.LabelControl();
            ((ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((ISupportInitialize)(this.textEditProjectName.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditProjectId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.labelProjectNr);
            this.panelControlContent.Controls.Add(this.labelProjectName);
            this.panelControlContent.Controls.Add(this.textEditProjectName);
            this.panelControlContent.Controls.Add(this.textEditProjectId);
            this.panelControlContent.Size = new System.Drawing.Size(424, 81);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new System.Drawing.Point(0, 81);
            this.panelControlButtons.Size = new System.Drawing.Size(424, 41);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(77, 9);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(175, 9);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new System.Drawing.Size(424, 27);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Location = new System.Drawing.Point(0, 27);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            this.clientPanel.Size = new System.Drawing.Size(424, 122);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 149);
            this.ribbonStatusBar.Size = new System.Drawing.Size(424, 31);
            // 
            // textEditProjectName
            // 
            this.textEditProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditProjectName.Location = new System.Drawing.Point(185, 9);
            this.textEditProjectName.MenuManager = this.ribbon;
            this.textEditProjectName.Name = "textEditProjectName";
            this.textEditProjectName.Size = new System.Drawing.Size(209, 20);
            this.textEditProjectName.TabIndex = 0;
            // 
            // textEditProjectId
            // 
            this.textEditProjectId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditProjectId.Location = new System.Drawing.Point(185, 40);
            this.textEditProjectId.MenuManager = this.ribbon;
            this.textEditProjectId.Name = "textEditProjectId";
            this.textEditProjectId.Size = new System.Drawing.Size(209, 20);
            this.textEditProjectId.TabIndex = 3;
            // 
            // labelProjectName
            // 
            this.labelProjectName.Location = new System.Drawing.Point(22, 12);
            this.labelProjectName.Name = "labelProjectName";
            this.labelProjectName.Size = new System.Drawing.Size(27, 13);
            this.labelProjectName.TabIndex = 4;
            this.labelProjectName.Text = "Name";
            // 
            // labelProjectNr
            // 
            this.labelProjectNr.Location = new System.Drawing.Point(22, 43);
            this.labelProjectNr.Name = "labelProjectNr";
            this.labelProjectNr.Size = new System.Drawing.Size(51, 13);
            this.labelProjectNr.TabIndex = 5;
            this.labelProjectNr.Text = "Project nr.";
            // 
            // CopyProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(424, 180);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "CopyProjectForm";
            this.Text = "Change name";
            ((ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            ((ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((ISupportInitialize)(this.textEditProjectName.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditProjectId.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
