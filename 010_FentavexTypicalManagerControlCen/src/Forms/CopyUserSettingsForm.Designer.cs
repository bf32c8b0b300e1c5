using MoreLinq;
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class CopyUserSettingsForm
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl label1;

        private DevExpress.XtraEditors.LabelControl SourceUserLabel;

        private System.Windows.Forms.ComboBox comboBox2;

        private DevExpress.XtraEditors.LabelControl label4;

        private DevExpress.XtraEditors.LabelControl InDatabaseLabel;

        private DevExpress.XtraEditors.LabelControl label2;

        private DevExpress.XtraGrid.GridControl gridControl1;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private Fentavex.TypicalManager.DevExpressComponent.Support.DataSetReporting dataSetReporting1;

        private DevExpress.XtraGrid.Columns.GridColumn UserName;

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
            label1 = new DevExpress.XtraEditors.LabelControl();
            SourceUserLabel = new DevExpress.XtraEditors.LabelControl();
            comboBox2 = new System.Windows.Forms.ComboBox();
            label4 = new DevExpress.XtraEditors.LabelControl();
            InDatabaseLabel = new DevExpress.XtraEditors.LabelControl();
            label2 = new DevExpress.XtraEditors.LabelControl();
            dataSetReporting1 = new Fentavex.TypicalManager.DevExpressComponent.Support.DataSetReporting();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            UserName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataSetReporting1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            panelControlContent.Controls.Add(gridControl1);
            panelControlContent.Controls.Add(label2);
            panelControlContent.Controls.Add(comboBox2);
            panelControlContent.Controls.Add(label4);
            panelControlContent.Controls.Add(label1);
            panelControlContent.Controls.Add(SourceUserLabel);
            panelControlContent.Controls.Add(InDatabaseLabel);
            panelControlContent.Size = new System.Drawing.Size(295, 339);
            panelControlButtons.Location = new System.Drawing.Point(0, 339);
            panelControlButtons.Size = new System.Drawing.Size(295, 41);
            label1.Appearance.Font = new System.Drawing.Font("Tahoma", 15f);
            label1.Appearance.Options.UseFont = true;
            label1.Location = new System.Drawing.Point(12, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(160, 24);
            label1.TabIndex = 23;
            label1.Text = "Copy Usersettings";
            SourceUserLabel.Location = new System.Drawing.Point(12, 45);
            SourceUserLabel.Name = "SourceUserLabel";
            SourceUserLabel.Size = new System.Drawing.Size(65, 13);
            SourceUserLabel.TabIndex = 21;
            SourceUserLabel.Text = "Source User: ";
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(133, 112);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(150, 21);
            comboBox2.TabIndex = 10;
            label4.Location = new System.Drawing.Point(12, 115);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(103, 13);
            label4.TabIndex = 13;
            label4.Text = "Destination Database";
            InDatabaseLabel.Location = new System.Drawing.Point(12, 75);
            InDatabaseLabel.Name = "InDatabaseLabel";
            InDatabaseLabel.Size = new System.Drawing.Size(86, 13);
            InDatabaseLabel.TabIndex = 80001;
            InDatabaseLabel.Text = "Source Database:";
            label2.Location = new System.Drawing.Point(12, 148);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 13);
            label2.TabIndex = 80003;
            label2.Text = "Destination Users";
            dataSetReporting1.DataSetName = "DataSetReporting";
            dataSetReporting1.Locale = new System.Globalization.CultureInfo("");
            dataSetReporting1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            gridControl1.Location = new System.Drawing.Point(12, 170);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(271, 163);
            gridControl1.TabIndex = 80004;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            UserName});
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridView1.OptionsView.ShowGroupPanel = false;
            UserName.Caption = "Username";
            UserName.FieldName = "UserName";
            UserName.Name = "UserName";
            UserName.Visible = true;
            UserName.VisibleIndex = 1;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            base.ClientSize = new System.Drawing.Size(295, 438);
            base.Name = "CopyUserSettingsForm";
            base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "Copy User Settings";
            ((System.ComponentModel.ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataSetReporting1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
