namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class LanguageUC
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageUC));
            this.popupMenuLanguage = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerLanguage = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonSelect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenuLanguage
            // 
            this.popupMenuLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSelect, true)});
            this.popupMenuLanguage.Manager = this.barManagerLanguage;
            this.popupMenuLanguage.Name = "popupMenuLanguage";
            // 
            // barButtonItemAdd
            // 
            resources.ApplyResources(this.barButtonItemAdd, "barButtonItemAdd");
            this.barButtonItemAdd.Id = 3;
            this.barButtonItemAdd.Name = "barButtonItemAdd";
            this.barButtonItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdd_ItemClick);
            // 
            // barButtonItemDelete
            // 
            resources.ApplyResources(this.barButtonItemDelete, "barButtonItemDelete");
            this.barButtonItemDelete.Id = 4;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barButtonItemSelect
            // 
            resources.ApplyResources(this.barButtonItemSelect, "barButtonItemSelect");
            this.barButtonItemSelect.Id = 2;
            this.barButtonItemSelect.Name = "barButtonItemSelect";
            this.barButtonItemSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelect_ItemClick);
            // 
            // barManagerLanguage
            // 
            this.barManagerLanguage.DockControls.Add(this.barDockControlTop);
            this.barManagerLanguage.DockControls.Add(this.barDockControlBottom);
            this.barManagerLanguage.DockControls.Add(this.barDockControlLeft);
            this.barManagerLanguage.DockControls.Add(this.barDockControlRight);
            this.barManagerLanguage.Form = this;
            this.barManagerLanguage.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemSelect,
            this.barButtonItemAdd,
            this.barButtonItemDelete});
            this.barManagerLanguage.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonAdd, "simpleButtonAdd");
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.StyleController = this.layoutControlButtons;
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AllowCustomization = false;
            this.layoutControlButtons.Controls.Add(this.simpleButtonAdd);
            this.layoutControlButtons.Controls.Add(this.simpleButtonSelect);
            this.layoutControlButtons.Controls.Add(this.simpleButtonDelete);
            resources.ApplyResources(this.layoutControlButtons, "layoutControlButtons");
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor = ((System.Drawing.Color)(resources.GetObject("layoutControlButtons.OptionsPrint.AppearanceGroupCaption.BackColor")));
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Font")));
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlButtons.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.layoutControlButtons.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            // 
            // simpleButtonSelect
            // 
            this.simpleButtonSelect.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonSelect, "simpleButtonSelect");
            this.simpleButtonSelect.Name = "simpleButtonSelect";
            this.simpleButtonSelect.StyleController = this.layoutControlButtons;
            this.simpleButtonSelect.Click += new System.EventHandler(this.simpleButtonSelect_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.StyleController = this.layoutControlButtons;
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Vertical;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup1.ShowInCustomizationForm = false;
            this.layoutControlGroup1.Size = new System.Drawing.Size(314, 33);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonAdd;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.ShowInCustomizationForm = false;
            this.layoutControlItem1.Size = new System.Drawing.Size(98, 31);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonDelete;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem2.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.ShowInCustomizationForm = false;
            this.layoutControlItem2.Size = new System.Drawing.Size(98, 31);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonSelect;
            this.layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem3.Location = new System.Drawing.Point(196, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.ShowInCustomizationForm = false;
            this.layoutControlItem3.Size = new System.Drawing.Size(98, 31);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.TrimClientAreaToControl = false;
            // 
            // LanguageUC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControlButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LanguageUC";
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private DevExpress.XtraBars.PopupMenu popupMenuLanguage;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSelect;
        private DevExpress.XtraBars.BarManager barManagerLanguage;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelect;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    }
}
