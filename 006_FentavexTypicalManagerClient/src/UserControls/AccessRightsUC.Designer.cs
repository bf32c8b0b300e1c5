namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class AccessRightsUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessRightsUC));
            this.labelControlAccessRights = new DevExpress.XtraEditors.LabelControl();
            this.treeListUserRights = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageListAccesRights = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeListUserRights)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlAccessRights
            // 
            resources.ApplyResources(this.labelControlAccessRights, "labelControlAccessRights");
            this.labelControlAccessRights.Name = "labelControlAccessRights";
            // 
            // treeListUserRights
            // 
            this.treeListUserRights.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeListUserRights.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.treeListUserRights, "treeListUserRights");
            this.treeListUserRights.Name = "treeListUserRights";
            this.treeListUserRights.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeListUserRights.OptionsBehavior.AutoChangeParent = false;
            this.treeListUserRights.OptionsBehavior.Editable = false;
            this.treeListUserRights.OptionsView.ShowColumns = false;
            this.treeListUserRights.OptionsView.ShowIndicator = false;
            this.treeListUserRights.OptionsView.ShowVertLines = false;
            this.treeListUserRights.StateImageList = this.imageListAccesRights;
            this.treeListUserRights.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.TreeListUserRights_GetStateImage);
            this.treeListUserRights.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeListUserRights_KeyDown);
            this.treeListUserRights.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeListUserRights_MouseDown);
            this.treeListUserRights.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeListUserRights_CustomDrawNodeCell);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // imageListAccesRights
            // 
            this.imageListAccesRights.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAccesRights.ImageStream")));
            this.imageListAccesRights.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListAccesRights.Images.SetKeyName(0, "");
            this.imageListAccesRights.Images.SetKeyName(1, "");
            this.imageListAccesRights.Images.SetKeyName(2, "");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.treeListUserRights);
            this.Controls.Add(this.labelControlAccessRights);
            this.Name = "AccessRightsUC";
            ((System.ComponentModel.ISupportInitialize)(this.treeListUserRights)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlAccessRights;
        private DevExpress.XtraTreeList.TreeList treeListUserRights;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.ImageList imageListAccesRights;
    }
}
