using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class CopyUserForm
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl label1;

        private DevExpress.XtraGrid.GridControl gridControldatabaserole;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private DevExpress.XtraEditors.LabelControl label2;

        private DevExpress.XtraEditors.TextEdit fUserNameTextBox;

        private DevExpress.XtraEditors.CheckEdit CheckBoxWindowsAuth;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyUserForm));
            label1 = new DevExpress.XtraEditors.LabelControl();
            gridControldatabaserole = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            label2 = new DevExpress.XtraEditors.LabelControl();
            fUserNameTextBox = new DevExpress.XtraEditors.TextEdit();
            CheckBoxWindowsAuth = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControldatabaserole).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            panelControlContent.Controls.Add(fUserNameTextBox);
            panelControlContent.Controls.Add(label2);
            panelControlContent.Controls.Add(CheckBoxWindowsAuth);
            panelControlContent.Controls.Add(gridControldatabaserole);
            panelControlContent.Controls.Add(label1);
            resources.ApplyResources(panelControlContent, "panelControlContent");
            resources.ApplyResources(panelControlButtons, "panelControlButtons");
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            resources.ApplyResources(gridControldatabaserole, "gridControldatabaserole");
            gridControldatabaserole.MainView = gridView1;
            gridControldatabaserole.Name = "gridControldatabaserole";
            gridControldatabaserole.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            gridView1.GridControl = gridControldatabaserole;
            gridView1.Name = "gridView1";
            gridView1.OptionsMenu.EnableColumnMenu = false;
            gridView1.OptionsSelection.CheckBoxSelectorColumnWidth = 30;
            gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(gridView1_CustomRowCellEditForEditing);
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            resources.ApplyResources(fUserNameTextBox, "fUserNameTextBox");
            fUserNameTextBox.Name = "fUserNameTextBox";
            resources.ApplyResources(CheckBoxWindowsAuth, "CheckBoxWindowsAuth");
            CheckBoxWindowsAuth.Name = "CheckBoxWindowsAuth";
            CheckBoxWindowsAuth.TabStop = false;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Name = "CopyUserForm";
            Load += new System.EventHandler(CopyUserForm_Load);
            ((System.ComponentModel.ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControldatabaserole).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
