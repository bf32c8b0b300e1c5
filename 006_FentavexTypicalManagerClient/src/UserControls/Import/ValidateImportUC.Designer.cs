namespace Fentavex.TypicalManager.Client.UserControls.Import
{
    partial class ValidateImportUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            this.panelControlFilter = new DevExpress.XtraEditors.PanelControl();
            this.stackPanelFilter = new DevExpress.Utils.Layout.StackPanel();
            this.filterItemWrongValue = new Fentavex.TypicalManager.Common.UI.Components.FilterItem();
            this.filterItemUnknownValue = new Fentavex.TypicalManager.Common.UI.Components.FilterItem();
            this.filterItemChangedValue = new Fentavex.TypicalManager.Common.UI.Components.FilterItem();
            this.filterItemNewValue = new Fentavex.TypicalManager.Common.UI.Components.FilterItem();
            this.filterItemObsoleteValue = new Fentavex.TypicalManager.Common.UI.Components.FilterItem();
            this.filterItemUnchangedValue = new Fentavex.TypicalManager.Common.UI.Components.FilterItem();
            this.chkHideEmptyColumns = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFilter)).BeginInit();
            this.panelControlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanelFilter)).BeginInit();
            this.stackPanelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHideEmptyColumns.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlContent.Location = new System.Drawing.Point(0, 60);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(986, 525);
            this.panelControlContent.TabIndex = 18;
            // 
            // panelControlFilter
            // 
            this.panelControlFilter.Controls.Add(this.stackPanelFilter);
            this.panelControlFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelControlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlFilter.Location = new System.Drawing.Point(0, 0);
            this.panelControlFilter.Name = "panelControlFilter";
            this.panelControlFilter.Size = new System.Drawing.Size(986, 56);
            this.panelControlFilter.TabIndex = 20;
            // 
            // stackPanelFilter
            // 
            this.stackPanelFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stackPanelFilter.Controls.Add(this.filterItemWrongValue);
            this.stackPanelFilter.Controls.Add(this.filterItemUnknownValue);
            this.stackPanelFilter.Controls.Add(this.filterItemChangedValue);
            this.stackPanelFilter.Controls.Add(this.filterItemNewValue);
            this.stackPanelFilter.Controls.Add(this.filterItemObsoleteValue);
            this.stackPanelFilter.Controls.Add(this.filterItemUnchangedValue);
            this.stackPanelFilter.Controls.Add(this.chkHideEmptyColumns);
            this.stackPanelFilter.Location = new System.Drawing.Point(2, 2);
            this.stackPanelFilter.Name = "stackPanelFilter";
            this.stackPanelFilter.Size = new System.Drawing.Size(978, 52);
            this.stackPanelFilter.TabIndex = 0;
            // 
            // filterItemWrongValue
            // 
            this.filterItemWrongValue.AutoSize = true;
            this.filterItemWrongValue.Caption = "Wrong value";
            this.filterItemWrongValue.Checked = false;
            this.filterItemWrongValue.FilterColor = System.Drawing.Color.Empty;
            this.filterItemWrongValue.FilterText = "";
            this.filterItemWrongValue.Location = new System.Drawing.Point(4, 6);
            this.filterItemWrongValue.Margin = new System.Windows.Forms.Padding(4);
            this.filterItemWrongValue.Name = "filterItemWrongValue";
            this.filterItemWrongValue.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.filterItemWrongValue.ShowFilterCheckbox = true;
            this.filterItemWrongValue.Size = new System.Drawing.Size(111, 40);
            this.filterItemWrongValue.TabIndex = 1;
            // 
            // filterItemUnknownValue
            // 
            this.filterItemUnknownValue.AutoSize = true;
            this.filterItemUnknownValue.Caption = "Unknown value";
            this.filterItemUnknownValue.Checked = false;
            this.filterItemUnknownValue.FilterColor = System.Drawing.Color.Empty;
            this.filterItemUnknownValue.FilterText = "";
            this.filterItemUnknownValue.Location = new System.Drawing.Point(123, 6);
            this.filterItemUnknownValue.Margin = new System.Windows.Forms.Padding(4);
            this.filterItemUnknownValue.Name = "filterItemUnknownValue";
            this.filterItemUnknownValue.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.filterItemUnknownValue.ShowFilterCheckbox = true;
            this.filterItemUnknownValue.Size = new System.Drawing.Size(123, 40);
            this.filterItemUnknownValue.TabIndex = 0;
            // 
            // filterItemChangedValue
            // 
            this.filterItemChangedValue.AutoSize = true;
            this.filterItemChangedValue.Caption = "Changed value";
            this.filterItemChangedValue.Checked = false;
            this.filterItemChangedValue.FilterColor = System.Drawing.Color.Empty;
            this.filterItemChangedValue.FilterText = "";
            this.filterItemChangedValue.Location = new System.Drawing.Point(254, 6);
            this.filterItemChangedValue.Margin = new System.Windows.Forms.Padding(4);
            this.filterItemChangedValue.Name = "filterItemChangedValue";
            this.filterItemChangedValue.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.filterItemChangedValue.ShowFilterCheckbox = true;
            this.filterItemChangedValue.Size = new System.Drawing.Size(122, 40);
            this.filterItemChangedValue.TabIndex = 2;
            // 
            // filterItemNewValue
            // 
            this.filterItemNewValue.AutoSize = true;
            this.filterItemNewValue.Caption = "New value";
            this.filterItemNewValue.Checked = false;
            this.filterItemNewValue.FilterColor = System.Drawing.Color.Empty;
            this.filterItemNewValue.FilterText = "";
            this.filterItemNewValue.Location = new System.Drawing.Point(384, 6);
            this.filterItemNewValue.Margin = new System.Windows.Forms.Padding(4);
            this.filterItemNewValue.Name = "filterItemNewValue";
            this.filterItemNewValue.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.filterItemNewValue.ShowFilterCheckbox = true;
            this.filterItemNewValue.Size = new System.Drawing.Size(100, 40);
            this.filterItemNewValue.TabIndex = 3;
            // 
            // filterItemObsoleteValue
            // 
            this.filterItemObsoleteValue.AutoSize = true;
            this.filterItemObsoleteValue.Caption = "Obsolete value";
            this.filterItemObsoleteValue.Checked = false;
            this.filterItemObsoleteValue.FilterColor = System.Drawing.Color.Empty;
            this.filterItemObsoleteValue.FilterText = "";
            this.filterItemObsoleteValue.Location = new System.Drawing.Point(492, 6);
            this.filterItemObsoleteValue.Margin = new System.Windows.Forms.Padding(4);
            this.filterItemObsoleteValue.Name = "filterItemObsoleteValue";
            this.filterItemObsoleteValue.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.filterItemObsoleteValue.ShowFilterCheckbox = true;
            this.filterItemObsoleteValue.Size = new System.Drawing.Size(122, 40);
            this.filterItemObsoleteValue.TabIndex = 4;
            // 
            // filterItemUnchangedValue
            // 
            this.filterItemUnchangedValue.AutoSize = true;
            this.filterItemUnchangedValue.Caption = "Unchanged value";
            this.filterItemUnchangedValue.Checked = false;
            this.filterItemUnchangedValue.FilterColor = System.Drawing.Color.Empty;
            this.filterItemUnchangedValue.FilterText = "";
            this.filterItemUnchangedValue.Location = new System.Drawing.Point(622, 6);
            this.filterItemUnchangedValue.Margin = new System.Windows.Forms.Padding(4);
            this.filterItemUnchangedValue.Name = "filterItemUnchangedValue";
            this.filterItemUnchangedValue.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.filterItemUnchangedValue.ShowFilterCheckbox = false;
            this.filterItemUnchangedValue.Size = new System.Drawing.Size(133, 39);
            this.filterItemUnchangedValue.TabIndex = 11;
            // 
            // chkHideEmptyColumns
            // 
            this.chkHideEmptyColumns.Location = new System.Drawing.Point(762, 16);
            this.chkHideEmptyColumns.Name = "chkHideEmptyColumns";
            this.chkHideEmptyColumns.Properties.Caption = "Hide empty columns";
            this.chkHideEmptyColumns.Size = new System.Drawing.Size(121, 20);
            this.chkHideEmptyColumns.TabIndex = 10;
            this.chkHideEmptyColumns.ToolTip = "Click to hide empty columns";
            this.chkHideEmptyColumns.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.chkHideEmptyColumns.CheckedChanged += new System.EventHandler(this.chkHideEmptyColumns_CheckedChanged);
            // 
            // ValidateImportUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlFilter);
            this.Controls.Add(this.panelControlContent);
            this.Name = "ValidateImportUC";
            this.Size = new System.Drawing.Size(986, 585);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFilter)).EndInit();
            this.panelControlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stackPanelFilter)).EndInit();
            this.stackPanelFilter.ResumeLayout(false);
            this.stackPanelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHideEmptyColumns.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControlContent;
        private DevExpress.XtraEditors.PanelControl panelControlFilter;
        private DevExpress.Utils.Layout.StackPanel stackPanelFilter;
        private Fentavex.TypicalManager.Common.UI.Components.FilterItem filterItemWrongValue;
        private Fentavex.TypicalManager.Common.UI.Components.FilterItem filterItemUnknownValue;
        private Fentavex.TypicalManager.Common.UI.Components.FilterItem filterItemChangedValue;
        private Fentavex.TypicalManager.Common.UI.Components.FilterItem filterItemNewValue;
        private Fentavex.TypicalManager.Common.UI.Components.FilterItem filterItemObsoleteValue;
        private Fentavex.TypicalManager.Common.UI.Components.FilterItem filterItemUnchangedValue;
        private DevExpress.XtraEditors.CheckEdit chkHideEmptyColumns;
    }
}
