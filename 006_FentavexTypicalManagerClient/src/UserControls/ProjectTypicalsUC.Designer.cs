namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class ProjectTypicalsUC
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.PopupMenu popupMenuProjectTypicals;
        private DevExpress.XtraBars.BarManager barManagerProjectTypicals;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelControlContent;
        private DevExpress.XtraBars.BarSubItem barSubItemDivide;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDivideSelection;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDivideAll;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonDivide;
        private DevExpress.XtraBars.PopupMenu popupMenuDivide;
        private DevExpress.XtraBars.BarSubItem barSubItemDivideAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDivideAllBySorting;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDivideAllByIo;
        private DevExpress.XtraBars.BarSubItem barSubItemDivideSelection;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDivideSelectionBySorting;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDivideSelectionByIo;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtons;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.popupMenuProjectTypicals = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItemDivide = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDivideAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideSelection = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemDivideAll = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDivideAllBySorting = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideAllByIo = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemDivideSelection = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDivideSelectionBySorting = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideSelectionByIo = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerProjectTypicals = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dropDownButtonDivide = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuDivide = new DevExpress.XtraBars.PopupMenu(this.components);
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelControlContent = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuProjectTypicals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerProjectTypicals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenuProjectTypicals
            // 
            this.popupMenuProjectTypicals.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivide, true)});
            this.popupMenuProjectTypicals.Manager = this.barManagerProjectTypicals;
            this.popupMenuProjectTypicals.Name = "popupMenuProjectTypicals";
            // 
            // barSubItemDivide
            // 
            this.barSubItemDivide.Caption = "&Divide";
            this.barSubItemDivide.Id = 2;
            this.barSubItemDivide.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideSelection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivideSelection)});
            this.barSubItemDivide.Name = "barSubItemDivide";
            // 
            // barButtonItemDivideAll
            // 
            this.barButtonItemDivideAll.Caption = "&All";
            this.barButtonItemDivideAll.Id = 4;
            this.barButtonItemDivideAll.Name = "barButtonItemDivideAll";
            this.barButtonItemDivideAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemDivideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDivideAll_ItemClick);
            // 
            // barButtonItemDivideSelection
            // 
            this.barButtonItemDivideSelection.Caption = "&Selection";
            this.barButtonItemDivideSelection.Id = 3;
            this.barButtonItemDivideSelection.Name = "barButtonItemDivideSelection";
            this.barButtonItemDivideSelection.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemDivideSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDivideSelection_ItemClick);
            // 
            // barSubItemDivideAll
            // 
            this.barSubItemDivideAll.Caption = "All";
            this.barSubItemDivideAll.Id = 27;
            this.barSubItemDivideAll.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideAllBySorting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideAllByIo)});
            this.barSubItemDivideAll.Name = "barSubItemDivideAll";
            // 
            // barButtonItemDivideAllBySorting
            // 
            this.barButtonItemDivideAllBySorting.Caption = "by sorting";
            this.barButtonItemDivideAllBySorting.Id = 28;
            this.barButtonItemDivideAllBySorting.Name = "barButtonItemDivideAllByProduct";
            this.barButtonItemDivideAllBySorting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDivideAllBySorting_ItemClick);
            // 
            // barButtonItemDivideAllByIo
            // 
            this.barButtonItemDivideAllByIo.Caption = "by I/O position";
            this.barButtonItemDivideAllByIo.Id = 29;
            this.barButtonItemDivideAllByIo.Name = "barButtonItemDivideAllByIo";
            this.barButtonItemDivideAllByIo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDivideAllByIo_ItemClick);
            // 
            // barSubItemDivideSelection
            // 
            this.barSubItemDivideSelection.Caption = "Selection";
            this.barSubItemDivideSelection.Id = 30;
            this.barSubItemDivideSelection.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideSelectionBySorting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideSelectionByIo)});
            this.barSubItemDivideSelection.Name = "barSubItemDivideSelection";
            // 
            // barButtonItemDivideSelectionBySorting
            // 
            this.barButtonItemDivideSelectionBySorting.Caption = "by sorting";
            this.barButtonItemDivideSelectionBySorting.Id = 31;
            this.barButtonItemDivideSelectionBySorting.Name = "barButtonItemDivideSelectionByProduct";
            this.barButtonItemDivideSelectionBySorting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDivideSelectionBySorting_ItemClick);
            // 
            // barButtonItemDivideSelectionByIo
            // 
            this.barButtonItemDivideSelectionByIo.Caption = "by I/O position";
            this.barButtonItemDivideSelectionByIo.Id = 32;
            this.barButtonItemDivideSelectionByIo.Name = "barButtonItemDivideSelectionByIo";
            this.barButtonItemDivideSelectionByIo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDivideSelectionByIo_ItemClick);
            // 
            // barManagerProjectTypicals
            // 
            this.barManagerProjectTypicals.DockControls.Add(this.barDockControlTop);
            this.barManagerProjectTypicals.DockControls.Add(this.barDockControlBottom);
            this.barManagerProjectTypicals.DockControls.Add(this.barDockControlLeft);
            this.barManagerProjectTypicals.DockControls.Add(this.barDockControlRight);
            this.barManagerProjectTypicals.Form = this;
            this.barManagerProjectTypicals.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemDivide,
            this.barButtonItemDivideSelection,
            this.barButtonItemDivideAll,
            this.barSubItemDivideAll,
            this.barButtonItemDivideAllBySorting,
            this.barButtonItemDivideAllByIo,
            this.barSubItemDivideSelection,
            this.barButtonItemDivideSelectionBySorting,
            this.barButtonItemDivideSelectionByIo});
            this.barManagerProjectTypicals.MaxItemId = 33;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1458, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 912);
            this.barDockControlBottom.Size = new System.Drawing.Size(1458, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 912);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1458, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 912);
            // 
            // dropDownButtonDivide
            // 
            this.dropDownButtonDivide.AutoWidthInLayoutControl = true;
            this.dropDownButtonDivide.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dropDownButtonDivide.DropDownControl = this.popupMenuDivide;
            this.dropDownButtonDivide.Location = new System.Drawing.Point(12, 3);
            this.dropDownButtonDivide.MenuManager = this.barManagerProjectTypicals;
            this.dropDownButtonDivide.MinimumSize = new System.Drawing.Size(94, 0);
            this.dropDownButtonDivide.Name = "dropDownButtonDivide";
            this.barManagerProjectTypicals.SetPopupContextMenu(this.dropDownButtonDivide, this.popupMenuDivide);
            this.dropDownButtonDivide.Size = new System.Drawing.Size(94, 22);
            this.dropDownButtonDivide.StyleController = this.layoutControlButtons;
            this.dropDownButtonDivide.TabIndex = 0;
            this.dropDownButtonDivide.Text = "&Divide";
            // 
            // popupMenuDivide
            // 
            this.popupMenuDivide.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideSelection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivideSelection)});
            this.popupMenuDivide.Manager = this.barManagerProjectTypicals;
            this.popupMenuDivide.Name = "popupMenuDivide";
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AllowCustomization = false;
            this.layoutControlButtons.AutoSize = true;
            this.layoutControlButtons.Controls.Add(this.dropDownButtonDivide);
            this.layoutControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlButtons.Location = new System.Drawing.Point(0, 884);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            this.layoutControlButtons.Size = new System.Drawing.Size(1458, 28);
            this.layoutControlButtons.TabIndex = 0;
            this.layoutControlButtons.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1458, 28);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dropDownButtonDivide;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.ShowInCustomizationForm = false;
            this.layoutControlItem1.Size = new System.Drawing.Size(1438, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // panelControlContent
            // 
            this.panelControlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlContent.Location = new System.Drawing.Point(0, 0);
            this.panelControlContent.Name = "panelControlContent";
            this.panelControlContent.Size = new System.Drawing.Size(1458, 884);
            this.panelControlContent.TabIndex = 15;
            // 
            // ProjectTypicalsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panelControlContent);
            this.Controls.Add(this.layoutControlButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ProjectTypicalsUC";
            this.Size = new System.Drawing.Size(1458, 912);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuProjectTypicals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerProjectTypicals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
