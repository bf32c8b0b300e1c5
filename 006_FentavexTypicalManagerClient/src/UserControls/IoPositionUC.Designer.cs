using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class IoPositionUC
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Wind. Form-Designer generierter Code

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(IoPositionUC));
            this.barButtonItemAddress = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLock = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUnlock = new DevExpress.XtraBars.BarButtonItem();
            this.simpleButtonAddress = new DevExpress.XtraEditors.SimpleButton();
            this.barButtonItemImportExport = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).BeginInit();
            this.SuspendLayout();
            // 
            // fPopupMenuBaseDBTreeList
            // 
            this.fPopupMenuBaseDBTreeList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddress, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLock, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUnlock)});
            // 
            // fLayoutControl_Footer
            // 
            resources.ApplyResources(this.fLayoutControl_Footer, "layoutControlButtons");
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.BackColor = ((System.Drawing.Color)(resources.GetObject("layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor")));
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font")));
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            // 
            // barButtonItemAddress
            // 
            resources.ApplyResources(this.barButtonItemAddress, "barButtonItemAddress");
            this.barButtonItemAddress.Id = 1;
            this.barButtonItemAddress.Name = "barButtonItemAddress";
            this.barButtonItemAddress.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemAddress_ItemClick);
            // 
            // barButtonItemLock
            // 
            resources.ApplyResources(this.barButtonItemLock, "barButtonItemLock");
            this.barButtonItemLock.Id = 5;
            this.barButtonItemLock.Name = "barButtonItemLock";
            this.barButtonItemLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemLock_ItemClick);
            // 
            // barButtonItemUnlock
            // 
            resources.ApplyResources(this.barButtonItemUnlock, "barButtonItemUnlock");
            this.barButtonItemUnlock.Id = 6;
            this.barButtonItemUnlock.Name = "barButtonItemUnlock";
            this.barButtonItemUnlock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemUnlock_ItemClick);
            // 
            // simpleButtonAddress
            // 
            resources.ApplyResources(this.simpleButtonAddress, "simpleButtonAddress");
            this.simpleButtonAddress.Name = "simpleButtonAddress";
            this.simpleButtonAddress.Click += new System.EventHandler(this.SimpleButtonAddress_Click);
            // 
            // barButtonItemImportExport
            // 
            resources.ApplyResources(this.barButtonItemImportExport, "barButtonItemImportExport");
            this.barButtonItemImportExport.Id = 5;
            this.barButtonItemImportExport.Name = "barButtonItemImportExport";
            this.barButtonItemImportExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemImportExport_ItemClick);
            // 
            // IoPositionUC
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "IoPositionUC";
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        private DevExpress.XtraBars.BarButtonItem barButtonItemAddress;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLock;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUnlock;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddress;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExport;
    }
}
