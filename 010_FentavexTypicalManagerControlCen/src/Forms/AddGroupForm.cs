/*
 * A modal OK/Cancel dialog that shows a read-only group name, a drop-down list of roles and a user
 * count label, all reached through public properties.
 */
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public class AddGroupForm : BaseOKCancelForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl AddGroupLabel;
        private ComboBox RoleComboBox;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit SelectedGroupTextBox;
        private DevExpress.XtraEditors.LabelControl label2;
        private Label label3;
        private Label userCount;

        public AddGroupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing in this form fills these controls, so callers must set their contents through
        /// these properties.
        /// </summary>
        public ComboBox roleComboBox => RoleComboBox;

        public Label UserCount => userCount;

        public DevExpress.XtraEditors.TextEdit selectedGroup => SelectedGroupTextBox;

        /// <summary>
        /// OK returns without checking that a role was chosen.
        /// </summary>
        protected override void ButtonOKClick()
        {
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Adds the controls to the base form's content panel while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            AddGroupLabel = new DevExpress.XtraEditors.LabelControl();
            RoleComboBox = new ComboBox();
            label1 = new DevExpress.XtraEditors.LabelControl();
            SelectedGroupTextBox = new DevExpress.XtraEditors.TextEdit();
            label2 = new DevExpress.XtraEditors.LabelControl();
            label3 = new Label();
            userCount = new Label();

            ((System.ComponentModel.ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SelectedGroupTextBox.Properties).BeginInit();

            SuspendLayout();

            panelControlContent.Controls.Add(this.userCount);
            panelControlContent.Controls.Add(this.label3);
            panelControlContent.Controls.Add(this.label1);
            panelControlContent.Controls.Add(this.label2);
            panelControlContent.Controls.Add(this.AddGroupLabel);
            panelControlContent.Controls.Add(this.SelectedGroupTextBox);
            panelControlContent.Controls.Add(this.RoleComboBox);
            panelControlContent.Size = new System.Drawing.Size(292, 112);

            panelControlButtons.Location = new System.Drawing.Point(0, 112);
            panelControlButtons.Size = new System.Drawing.Size(292, 41);

            AddGroupLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            AddGroupLabel.Appearance.Options.UseFont = true;
            AddGroupLabel.Location = new System.Drawing.Point(5, 11);
            AddGroupLabel.Name = "AddGroupLabel";
            AddGroupLabel.Size = new System.Drawing.Size(93, 24);
            AddGroupLabel.TabIndex = 0;
            AddGroupLabel.Text = "Add Group";

            RoleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            RoleComboBox.FormattingEnabled = true;
            RoleComboBox.ItemHeight = 13;
            RoleComboBox.Location = new System.Drawing.Point(129, 71);
            RoleComboBox.Name = "RoleComboBox";
            RoleComboBox.Size = new System.Drawing.Size(158, 21);
            RoleComboBox.TabIndex = 1;
            label1.Location = new System.Drawing.Point(64, 74);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(57, 13);
            label1.TabIndex = 0;
            label1.Text = "Select Role:";
            SelectedGroupTextBox.Location = new System.Drawing.Point(129, 44);
            SelectedGroupTextBox.Name = "SelectedGroupTextBox";
            SelectedGroupTextBox.Properties.ReadOnly = true;
            SelectedGroupTextBox.Size = new System.Drawing.Size(158, 20);
            SelectedGroupTextBox.TabIndex = 2;
            label2.Location = new System.Drawing.Point(44, 47);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(77, 13);
            label2.TabIndex = 0;
            label2.Text = "Selected Group:";
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(5, 96);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(119, 13);
            label3.Text = "Amount of user to add:";
            userCount.AutoSize= true;
            userCount.Location = new System.Drawing.Point(131, 96);
            userCount.Name = "userCount";
            userCount.Size = new System.Drawing.Size(0, 13);

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(292, 211);
            Name = "AddGroupForm";
            Text = "Add Group";
            
            ((System.ComponentModel.ISupportInitialize) panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) panelControlButtons).EndInit();
            ((System.ComponentModel.ISupportInitialize)SelectedGroupTextBox.Properties).EndInit();

            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
