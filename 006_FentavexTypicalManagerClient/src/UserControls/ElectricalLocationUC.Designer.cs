namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class ElectricalLocationUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.BarButtonItem barButtonItemGenerate;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLock;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUnlock;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenerate;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExport;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            barButtonItemGenerate = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemLock = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemUnlock = new DevExpress.XtraBars.BarButtonItem();
            simpleButtonGenerate = new DevExpress.XtraEditors.SimpleButton();
            barButtonItemImportExport = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)fPopupMenuBaseDBTreeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fLayoutControl_Footer).BeginInit();
            SuspendLayout();
            // 
            // fPopupMenuBaseDBTreeList
            // 
            fPopupMenuBaseDBTreeList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItemGenerate, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemImportExport, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemLock, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemUnlock) });
            // 
            // fLayoutControl_Footer
            // 
            fLayoutControl_Footer.Location = new System.Drawing.Point(0, 460);
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font("Tahoma", 10.25F);
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            // 
            // barButtonItemGenerate
            // 
            barButtonItemGenerate.Caption = "&Generate";
            barButtonItemGenerate.Id = 4;
            barButtonItemGenerate.Name = "barButtonItemGenerate";
            barButtonItemGenerate.ItemClick += BarButtonItemGenerate_ItemClick;
            // 
            // barButtonItemLock
            // 
            barButtonItemLock.Caption = "&Lock";
            barButtonItemLock.Id = 5;
            barButtonItemLock.Name = "barButtonItemLock";
            barButtonItemLock.ItemClick += BarButtonItemLock_ItemClick;
            // 
            // barButtonItemUnlock
            // 
            barButtonItemUnlock.Caption = "&Unlock";
            barButtonItemUnlock.Id = 5;
            barButtonItemUnlock.Name = "barButtonItemUnlock";
            barButtonItemUnlock.ItemClick += BarButtonItemUnlock_ItemClick;
            // 
            // simpleButtonGenerate
            // 
            simpleButtonGenerate.Location = new System.Drawing.Point(4, 4);
            simpleButtonGenerate.Name = "simpleButtonGenerate";
            simpleButtonGenerate.Size = new System.Drawing.Size(94, 23);
            simpleButtonGenerate.TabIndex = 2;
            simpleButtonGenerate.Text = "&Generate";
            simpleButtonGenerate.Click += SimpleButtonGenerate_Click;
            // 
            // barButtonItemImportExport
            // 
            barButtonItemImportExport.Caption = "&Import/Export";
            barButtonItemImportExport.Id = 5;
            barButtonItemImportExport.Name = "barButtonItemImportExport";
            barButtonItemImportExport.ItemClick += BarButtonItemImportExport_ItemClick;
            // 
            // ElectricalLocationUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Margin = new System.Windows.Forms.Padding(5);
            Name = "ElectricalLocationUC";
            Size = new System.Drawing.Size(1263, 488);
            ((System.ComponentModel.ISupportInitialize)fPopupMenuBaseDBTreeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)fLayoutControl_Footer).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion Component Designer generated code
    }
}
