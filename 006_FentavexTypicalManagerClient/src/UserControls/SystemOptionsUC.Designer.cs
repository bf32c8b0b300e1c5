namespace Fentavex.TypicalManager.Client.UserControls
{
   partial class SystemOptionsUC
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemOptionsUC));
         this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
         this.simpleButton_Copy = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButton_Delete = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButton_New = new DevExpress.XtraEditors.SimpleButton();
         this.treeViewUserSettings = new Fentavex.TypicalManager.Client.Components.Treelist.FentavexTreeList();
         this.xtraTabControlScope = new DevExpress.XtraTab.XtraTabControl();
         this.xtraTabPageUser = new DevExpress.XtraTab.XtraTabPage();
         this.xtraTabPageSystem = new DevExpress.XtraTab.XtraTabPage();
         this.xtraTabPageCompanyStandard = new DevExpress.XtraTab.XtraTabPage();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
         this.splitContainerControl.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.treeViewUserSettings)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlScope)).BeginInit();
         this.xtraTabControlScope.SuspendLayout();
         this.SuspendLayout();
         // 
         // splitContainerControl
         // 
         resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
         this.splitContainerControl.Name = "splitContainerControl";
         this.splitContainerControl.Panel1.Controls.Add(this.simpleButton_Copy);
         this.splitContainerControl.Panel1.Controls.Add(this.simpleButton_Delete);
         this.splitContainerControl.Panel1.Controls.Add(this.simpleButton_New);
         this.splitContainerControl.Panel1.Controls.Add(this.treeViewUserSettings);
         resources.ApplyResources(this.splitContainerControl.Panel1, "splitContainerControl.Panel1");
         this.splitContainerControl.Panel2.Controls.Add(this.xtraTabControlScope);
         resources.ApplyResources(this.splitContainerControl.Panel2, "splitContainerControl.Panel2");
         this.splitContainerControl.SplitterPosition = 293;
         // 
         // simpleButton_Copy
         // 
         resources.ApplyResources(this.simpleButton_Copy, "simpleButton_Copy");
         this.simpleButton_Copy.AutoWidthInLayoutControl = true;
         this.simpleButton_Copy.Name = "simpleButton_Copy";
         this.simpleButton_Copy.Click += new System.EventHandler(this.simpleButton_Copy_Click);
         // 
         // simpleButton_Delete
         // 
         resources.ApplyResources(this.simpleButton_Delete, "simpleButton_Delete");
         this.simpleButton_Delete.AutoWidthInLayoutControl = true;
         this.simpleButton_Delete.Cursor = System.Windows.Forms.Cursors.Default;
         this.simpleButton_Delete.Name = "simpleButton_Delete";
         this.simpleButton_Delete.Click += new System.EventHandler(this.simpleButton_Delete_Click);
         // 
         // simpleButton_New
         // 
         resources.ApplyResources(this.simpleButton_New, "simpleButton_New");
         this.simpleButton_New.AutoWidthInLayoutControl = true;
         this.simpleButton_New.Name = "simpleButton_New";
         this.simpleButton_New.Click += new System.EventHandler(this.simpleButton_New_Click);
         // 
         // treeViewUserSettings
         // 
         resources.ApplyResources(this.treeViewUserSettings, "treeViewUserSettings");
         this.treeViewUserSettings.EnableDynamicLoading = false;
         this.treeViewUserSettings.Name = "treeViewUserSettings";
         this.treeViewUserSettings.OptionsBehavior.AllowExpandOnDblClick = false;
         this.treeViewUserSettings.OptionsBehavior.AutoNodeHeight = false;
         this.treeViewUserSettings.OptionsFilter.AllowAutoFilterConditionChange = DevExpress.Utils.DefaultBoolean.False;
         this.treeViewUserSettings.OptionsFilter.AllowColumnMRUFilterList = false;
         this.treeViewUserSettings.OptionsFilter.AllowFilterEditor = false;
         this.treeViewUserSettings.OptionsFilter.AllowMRUFilterList = false;
         this.treeViewUserSettings.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.EntireBranch;
         this.treeViewUserSettings.OptionsFilter.ShowAllValuesInCheckedFilterPopup = false;
         this.treeViewUserSettings.OptionsFilter.ShowCustomFunctions = DevExpress.Utils.DefaultBoolean.False;
         this.treeViewUserSettings.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.ShowAlways;
         this.treeViewUserSettings.OptionsView.ShowIndentAsRowStyle = true;
         // 
         // xtraTabControlScope
         // 
         resources.ApplyResources(this.xtraTabControlScope, "xtraTabControlScope");
         this.xtraTabControlScope.Cursor = System.Windows.Forms.Cursors.Default;
         this.xtraTabControlScope.Name = "xtraTabControlScope";
         this.xtraTabControlScope.SelectedTabPage = this.xtraTabPageUser;
         this.xtraTabControlScope.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageUser,
            this.xtraTabPageSystem,
            this.xtraTabPageCompanyStandard});
         // 
         // xtraTabPageUser
         // 
         this.xtraTabPageUser.Name = "xtraTabPageUser";
         resources.ApplyResources(this.xtraTabPageUser, "xtraTabPageUser");
         this.xtraTabPageUser.Tag = "User";
         // 
         // xtraTabPageSystem
         // 
         this.xtraTabPageSystem.Name = "xtraTabPageSystem";
         resources.ApplyResources(this.xtraTabPageSystem, "xtraTabPageSystem");
         this.xtraTabPageSystem.Tag = "System";
         // 
         // xtraTabPageCompanyStandard
         // 
         this.xtraTabPageCompanyStandard.Name = "xtraTabPageCompanyStandard";
         resources.ApplyResources(this.xtraTabPageCompanyStandard, "xtraTabPageCompanyStandard");
         this.xtraTabPageCompanyStandard.Tag = "CompanyStandard";
         // 
         // SystemOptionsUC
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.Controls.Add(this.splitContainerControl);
         resources.ApplyResources(this, "$this");
         this.Name = "SystemOptionsUC";
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
         this.splitContainerControl.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.treeViewUserSettings)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlScope)).EndInit();
         this.xtraTabControlScope.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion

      private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
      private Fentavex.TypicalManager.Client.Components.Treelist.FentavexTreeList treeViewUserSettings;
      private DevExpress.XtraTab.XtraTabControl xtraTabControlScope;
      private DevExpress.XtraTab.XtraTabPage xtraTabPageUser;
      private DevExpress.XtraTab.XtraTabPage xtraTabPageSystem;
      private DevExpress.XtraTab.XtraTabPage xtraTabPageCompanyStandard;
      private DevExpress.XtraEditors.SimpleButton simpleButton_Copy;
      private DevExpress.XtraEditors.SimpleButton simpleButton_Delete;
      private DevExpress.XtraEditors.SimpleButton simpleButton_New;
   }
}
