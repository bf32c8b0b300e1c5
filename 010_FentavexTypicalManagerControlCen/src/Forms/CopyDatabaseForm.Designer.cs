using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class CopyDatabaseForm
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl labelControl2;

        private DevExpress.XtraEditors.TextEdit selectedDatabaseTextBox;

        private DevExpress.XtraEditors.LabelControl labelControl3;

        private DevExpress.XtraEditors.TextEdit newDatabaseNameTextBox;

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
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            selectedDatabaseTextBox = new DevExpress.XtraEditors.TextEdit();
            newDatabaseNameTextBox = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
            ((System.ComponentModel.ISupportInitialize)selectedDatabaseTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)newDatabaseNameTextBox.Properties).BeginInit();
            SuspendLayout();
            panelControlContent.Controls.Add(labelControl3);
            panelControlContent.Controls.Add(newDatabaseNameTextBox);
            panelControlContent.Controls.Add(selectedDatabaseTextBox);
            panelControlContent.Controls.Add(labelControl2);
            panelControlContent.Size = new System.Drawing.Size(360, 90);
            panelControlButtons.Location = new System.Drawing.Point(0, 90);
            panelControlButtons.Size = new System.Drawing.Size(360, 41);
            labelControl2.Location = new System.Drawing.Point(27, 29);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(94, 13);
            labelControl2.TabIndex = 0;
            labelControl2.Text = "Selected Database:";
            selectedDatabaseTextBox.Location = new System.Drawing.Point(127, 26);
            selectedDatabaseTextBox.Name = "selectedDatabaseTextBox";
            selectedDatabaseTextBox.Properties.ReadOnly = true;
            selectedDatabaseTextBox.Size = new System.Drawing.Size(155, 20);
            selectedDatabaseTextBox.TabIndex = 1;
            newDatabaseNameTextBox.Location = new System.Drawing.Point(127, 53);
            newDatabaseNameTextBox.Name = "newDatabaseNameTextBox";
            newDatabaseNameTextBox.Size = new System.Drawing.Size(155, 20);
            newDatabaseNameTextBox.TabIndex = 2;
            labelControl3.Location = new System.Drawing.Point(67, 56);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(54, 13);
            labelControl3.TabIndex = 3;
            labelControl3.Text = "New name:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            base.ClientSize = new System.Drawing.Size(360, 189);
            base.Name = "CopyDatabaseForm";
            Text = "Copy database";
            ((System.ComponentModel.ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).EndInit();
            ((System.ComponentModel.ISupportInitialize)selectedDatabaseTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)newDatabaseNameTextBox.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
