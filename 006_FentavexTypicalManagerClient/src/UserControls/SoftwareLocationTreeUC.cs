/*
 * Extends the base database tree list with a Generate footer button and Generate, Lock and Unlock
 * items in its popup menu. Each click only raises an event, so subscribers do the actual work, and
 * with no subscriber a click does nothing. Lock and Unlock pass the items selected at click time,
 * read through GetSelectedItems. The button and the Generate menu item share one path through
 * Generate.
 */
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class SoftwareLocationTreeUC : BaseDBTreeListUC, ISoftwareLocationTreeUC, IBaseUC, IContextMenuUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenerateSoftware;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGenerateSoftware;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLock;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUnlock;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        public SoftwareLocationTreeUC()
        {
            InitializeComponent();
            // Runs after InitializeComponent because AddButton needs the designer-created button
            // to exist.
            SetLayout();
        }

        private void SetLayout()
        {
            AllowDeleting = true;
            ShowExportExcelButton = true;
            ShowImportExportButton = false;
            AddButton(this.simpleButtonGenerateSoftware);
        }
        public delegate void GenerateSoftware();
        public event GenerateSoftware OnGenerateSoftware;
        /// <summary>
        /// One delegate type serves both OnLock and OnUnlock; handlers receive the selected items.
        /// </summary>
        public delegate void Lock(List<IFentavexBase> selectedItems);
        public event Lock OnLock;
        public event Lock OnUnlock;

        private void simpleButtonGenerate_Click(object sender, System.EventArgs e)
        {
            Generate();
        }

        private void barButtonItemGenerate_ItemClick(object sender, ItemClickEventArgs e)
        {
            Generate();
        }

        /// <summary>
        /// Public, so code holding this control can trigger the same event as the button and the
        /// menu item.
        /// </summary>
        public void Generate() {
            OnGenerateSoftware?.Invoke();
        }

        private void barButtonItemLock_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The selection is read at click time, not when the menu opens.
            OnLock?.Invoke(GetSelectedItems());
        }

        private void barButtonItemUnlock_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnUnlock?.Invoke(GetSelectedItems());
        }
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
            this.simpleButtonGenerateSoftware = new DevExpress.XtraEditors.SimpleButton();
            this.barButtonItemGenerateSoftware = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLock = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUnlock = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // fPopupMenuBaseDBTreeList
            // 
            this.fPopupMenuBaseDBTreeList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemGenerateSoftware, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLock, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUnlock)});
            // 
            // fLayoutControl_Footer
            // 
            this.fLayoutControl_Footer.Location = new System.Drawing.Point(0, 529);
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font("Tahoma", 10.25F);
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fLayoutControl_Footer.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fLayoutControl_Footer.Size = new System.Drawing.Size(1156, 35);
            // 
            // simpleButtonGenerateSoftware
            // 
            this.simpleButtonGenerateSoftware.Location = new System.Drawing.Point(4, 4);
            this.simpleButtonGenerateSoftware.Name = "simpleButtonGenerateSoftware";
            this.simpleButtonGenerateSoftware.Size = new System.Drawing.Size(94, 23);
            this.simpleButtonGenerateSoftware.TabIndex = 0;
            this.simpleButtonGenerateSoftware.Text = "&Generate";
            this.simpleButtonGenerateSoftware.Click += new System.EventHandler(this.simpleButtonGenerate_Click);
            // 
            // barButtonItemGenerateSoftware
            // 
            this.barButtonItemGenerateSoftware.Caption = "Generate";
            this.barButtonItemGenerateSoftware.Id = 5;
            this.barButtonItemGenerateSoftware.Name = "barButtonItemGenerateSoftware";
            this.barButtonItemGenerateSoftware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGenerate_ItemClick);
            // 
            // barButtonItemLock
            // 
            this.barButtonItemLock.Caption = "Lock";
            this.barButtonItemLock.Id = 5;
            this.barButtonItemLock.Name = "barButtonItemLock";
            this.barButtonItemLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLock_ItemClick);
            // 
            // barButtonItemUnlock
            // 
            this.barButtonItemUnlock.Caption = "Unlock";
            this.barButtonItemUnlock.Id = 6;
            this.barButtonItemUnlock.Name = "barButtonItemUnlock";
            this.barButtonItemUnlock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUnlock_ItemClick);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonGenerateSoftware;
            this.layoutControlItem1.Location = new System.Drawing.Point(196, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(979, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // SoftwareLocationTreeUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SoftwareLocationTreeUC";
            this.Size = new System.Drawing.Size(1156, 564);
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        string IBaseUC.Name { get { return Name; } set { Name = value; } }
        object IBaseUC.Tag { get { return Tag; } set { Tag = value; } }
        bool IBaseUC.Enabled { get { return Enabled; } set { Enabled = value; } }
        /// <summary>
        /// Exposes the inherited focus state through IContextMenuUC.
        /// </summary>
        bool IContextMenuUC.ContainsFocus { get { return ContainsFocus; } }
    }
}
