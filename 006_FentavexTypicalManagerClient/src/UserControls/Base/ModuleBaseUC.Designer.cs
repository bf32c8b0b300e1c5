namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    partial class ModuleBaseUC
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
			this.barManagerModules = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItemNew = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
			this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
			this.barButtonItemRemoveColumnHeaders = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemExpandAll = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemExpandRow = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCollapseAll = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenuModules = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManagerModules)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuModules)).BeginInit();
			this.SuspendLayout();
			// 
			// barManagerModules
			// 
			this.barManagerModules.DockControls.Add(this.barDockControlTop);
			this.barManagerModules.DockControls.Add(this.barDockControlBottom);
			this.barManagerModules.DockControls.Add(this.barDockControlLeft);
			this.barManagerModules.DockControls.Add(this.barDockControlRight);
			this.barManagerModules.Form = this;
			this.barManagerModules.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemNew,
            this.barButtonItemDelete,
            this.barButtonItemCopy,
            this.barLinkContainerItem1,
            this.barButtonItemRemoveColumnHeaders,
            this.barButtonItemExpandAll,
            this.barButtonItemExpandRow,
            this.barButtonItemCollapseAll,
            this.barButtonItemFindReferences});
			this.barManagerModules.MaxItemId = 19;
			this.barManagerModules.UseAltKeyForMenu = false;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManagerModules;
			this.barDockControlTop.Size = new System.Drawing.Size(1323, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 553);
			this.barDockControlBottom.Manager = this.barManagerModules;
			this.barDockControlBottom.Size = new System.Drawing.Size(1323, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManagerModules;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 553);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1323, 0);
			this.barDockControlRight.Manager = this.barManagerModules;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 553);
			// 
			// barButtonItemNew
			// 
			this.barButtonItemNew.Caption = "&New";
			this.barButtonItemNew.Id = 0;
			this.barButtonItemNew.Name = "barButtonItemNew";
			this.barButtonItemNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNew_ItemClick);
			// 
			// barButtonItemDelete
			// 
			this.barButtonItemDelete.Caption = "&Delete";
			this.barButtonItemDelete.Id = 1;
			this.barButtonItemDelete.Name = "barButtonItemDelete";
			this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
			// 
			// barButtonItemCopy
			// 
			this.barButtonItemCopy.Caption = "&Copy";
			this.barButtonItemCopy.Id = 2;
			this.barButtonItemCopy.Name = "barButtonItemCopy";
			this.barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopy_ItemClick);
			// 
			// barLinkContainerItem1
			// 
			this.barLinkContainerItem1.Caption = "-";
			this.barLinkContainerItem1.Id = 3;
			this.barLinkContainerItem1.Name = "barLinkContainerItem1";
			// 
			// barButtonItemRemoveColumnHeaders
			// 
			this.barButtonItemRemoveColumnHeaders.Caption = "&Remove column headers";
			this.barButtonItemRemoveColumnHeaders.Id = 10;
			this.barButtonItemRemoveColumnHeaders.Name = "barButtonItemRemoveColumnHeaders";
			// 
			// barButtonItemExpandAll
			// 
			this.barButtonItemExpandAll.Caption = "&Expand all";
			this.barButtonItemExpandAll.Id = 12;
			this.barButtonItemExpandAll.Name = "barButtonItemExpandAll";
			this.barButtonItemExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExpandAll_ItemClick);
			// 
			// barButtonItemExpandRow
			// 
			this.barButtonItemExpandRow.Caption = "Expand";
			this.barButtonItemExpandRow.Id = 13;
			this.barButtonItemExpandRow.Name = "barButtonItemExpandRow";
			this.barButtonItemExpandRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExpandRow_ItemClick);
			// 
			// barButtonItemCollapseAll
			// 
			this.barButtonItemCollapseAll.Caption = "Collapse all";
			this.barButtonItemCollapseAll.Id = 14;
			this.barButtonItemCollapseAll.Name = "barButtonItemCollapseAll";
			this.barButtonItemCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCollapseAll_ItemClick);
			// 
			// popupMenuModules
			// 
			this.popupMenuModules.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpandRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFindReferences)});
			this.popupMenuModules.Manager = this.barManagerModules;
			this.popupMenuModules.Name = "popupMenuModules";
			// 
			// ModuleBaseUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ModuleBaseUC";
			this.Size = new System.Drawing.Size(1323, 553);
			((System.ComponentModel.ISupportInitialize)(this.barManagerModules)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuModules)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraBars.BarManager barManagerModules;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNew;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopy;
		private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRemoveColumnHeaders;
		private DevExpress.XtraBars.BarButtonItem barButtonItemExpandAll;
		private DevExpress.XtraBars.BarButtonItem barButtonItemExpandRow;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCollapseAll;
		private DevExpress.XtraBars.PopupMenu popupMenuModules;
    }
}
