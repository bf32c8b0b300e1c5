namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    partial class BaseGridUC
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        public Fentavex.TypicalManager.Client.Components.GridControl.FentavexGridControl gridControlBase;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportExport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemNew;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopy;
        private DevExpress.XtraBars.BarManager barManagerBaseGrid;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.XtraGrid.Views.Card.CardView cardViewBase;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewBase;
        private System.Windows.Forms.Timer timerScrollingByDraging;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraBars.PopupMenu popupMenuBaseGrid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
        private DevExpress.XtraEditors.PanelControl panelControlProgress;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.Utils.ToolTipController toolTipControllerGrid;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtonsMaintenance;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNew;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCopy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExport;
        public Fentavex.TypicalManager.Client.Components.GridControl.FentavexGridView gridViewBase;
        private DevExpress.XtraLayout.LayoutControl layoutControlButtonsSelect;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSelect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDeselect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFindReferences;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseGridUC));
            this.gridControlBase = new Fentavex.TypicalManager.Client.Components.GridControl.FentavexGridControl();
            this.gridViewBase = new Fentavex.TypicalManager.Client.Components.GridControl.FentavexGridView(this.gridControlBase);
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.cardViewBase = new DevExpress.XtraGrid.Views.Card.CardView();
            this.layoutViewBase = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlButtonsMaintenance = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonImportExport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNew = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCopy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlButtonsSelect = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuBaseGrid = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerBaseGrid = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.timerScrollingByDraging = new System.Windows.Forms.Timer(this.components);
            this.panelControlProgress = new DevExpress.XtraEditors.PanelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.toolTipControllerGrid = new DevExpress.Utils.ToolTipController(this.components);
            this.barButtonItemImportExport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFindReferences = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardViewBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtonsMaintenance)).BeginInit();
            this.layoutControlButtonsMaintenance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtonsSelect)).BeginInit();
            this.layoutControlButtonsSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBaseGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBaseGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).BeginInit();
            this.panelControlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlBase
            // 
            resources.ApplyResources(this.gridControlBase, "gridControlBase");
            this.gridControlBase.MainView = this.gridViewBase;
            this.gridControlBase.Name = "gridControlBase";
            this.gridControlBase.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.gridControlBase.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBase,
            this.cardViewBase,
            this.layoutViewBase,
            this.bandedGridView});
            this.gridControlBase.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.GridControlBase_ProcessGridKey);
            this.gridControlBase.Leave += new System.EventHandler(this.GridControlBase_Leave);
            // 
            // gridViewBase
            // 
            this.gridViewBase.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBase.Appearance.FocusedCell.BackColor")));
            this.gridViewBase.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewBase.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBase.Appearance.FocusedRow.BackColor")));
            this.gridViewBase.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBase.Appearance.FocusedRow.ForeColor")));
            this.gridViewBase.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewBase.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewBase.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBase.Appearance.HideSelectionRow.BackColor")));
            this.gridViewBase.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewBase.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewBase.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBase.Appearance.SelectedRow.BackColor")));
            this.gridViewBase.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewBase.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewBase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewBase.GridControl = this.gridControlBase;
            this.gridViewBase.Name = "gridViewBase";
            this.gridViewBase.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewBase.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewBase.OptionsDetail.ShowDetailTabs = false;
            this.gridViewBase.OptionsLayout.StoreAllOptions = true;
            this.gridViewBase.OptionsLayout.StoreAppearance = true;
            this.gridViewBase.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewBase.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridViewBase.OptionsSelection.MultiSelect = true;
            this.gridViewBase.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.gridViewBase.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewBase.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.gridViewBase.OptionsView.ShowGroupPanel = false;
            this.gridViewBase.OptionsView.ShowIndicator = false;
            this.gridViewBase.PaintStyleName = "Skin";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // cardViewBase
            // 
            this.cardViewBase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cardViewBase.FocusedCardTopFieldIndex = 0;
            this.cardViewBase.GridControl = this.gridControlBase;
            this.cardViewBase.Name = "cardViewBase";
            this.cardViewBase.OptionsBehavior.AutoHorzWidth = true;
            this.cardViewBase.OptionsView.ShowCardCaption = false;
            this.cardViewBase.OptionsView.ShowCardExpandButton = false;
            this.cardViewBase.OptionsView.ShowHorzScrollBar = false;
            this.cardViewBase.OptionsView.ShowLines = false;
            this.cardViewBase.OptionsView.ShowQuickCustomizeButton = false;
            // 
            // layoutViewBase
            // 
            this.layoutViewBase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.layoutViewBase.GridControl = this.gridControlBase;
            this.layoutViewBase.Name = "layoutViewBase";
            this.layoutViewBase.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.layoutViewBase.OptionsFilter.AllowFilterEditor = false;
            this.layoutViewBase.OptionsSingleRecordMode.StretchCardToViewHeight = true;
            this.layoutViewBase.OptionsSingleRecordMode.StretchCardToViewWidth = true;
            this.layoutViewBase.OptionsView.AllowHotTrackFields = false;
            this.layoutViewBase.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.layoutViewBase.OptionsView.ShowCardCaption = false;
            this.layoutViewBase.OptionsView.ShowCardExpandButton = false;
            this.layoutViewBase.OptionsView.ShowCardLines = false;
            this.layoutViewBase.OptionsView.ShowHeaderPanel = false;
            this.layoutViewBase.PaintStyleName = "Skin";
            this.layoutViewBase.TemplateCard = this.layoutViewCard1;
            // 
            // layoutViewCard1
            // 
            resources.ApplyResources(this.layoutViewCard1, "layoutViewCard1");
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.Left;
            this.layoutViewCard1.Name = "layoutViewTemplateCard";
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("bandedGridView.Appearance.FocusedCell.BackColor")));
            this.bandedGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.bandedGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("bandedGridView.Appearance.FocusedRow.BackColor")));
            this.bandedGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bandedGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.GridControl = this.gridControlBase;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.bandedGridView.OptionsPrint.PrintBandHeader = false;
            this.bandedGridView.OptionsSelection.MultiSelect = true;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonAdd, "simpleButtonAdd");
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.StyleController = this.layoutControlButtonsMaintenance;
            this.simpleButtonAdd.Click += new System.EventHandler(this.SimpleButtonAdd_Click);
            // 
            // layoutControlButtonsMaintenance
            // 
            this.layoutControlButtonsMaintenance.AllowCustomization = false;
            this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonImportExport);
            this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonCopy);
            this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonAdd);
            this.layoutControlButtonsMaintenance.Controls.Add(this.simpleButtonDelete);
            resources.ApplyResources(this.layoutControlButtonsMaintenance, "layoutControlButtonsMaintenance");
            this.layoutControlButtonsMaintenance.Name = "layoutControlButtonsMaintenance";
            this.layoutControlButtonsMaintenance.Root = this.layoutControlGroup1;
            // 
            // simpleButtonImportExport
            // 
            this.simpleButtonImportExport.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonImportExport, "simpleButtonImportExport");
            this.simpleButtonImportExport.Name = "simpleButtonImportExport";
            this.simpleButtonImportExport.StyleController = this.layoutControlButtonsMaintenance;
            this.simpleButtonImportExport.Click += new System.EventHandler(this.SimpleButtonImportExport_Click);
            // 
            // simpleButtonCopy
            // 
            this.simpleButtonCopy.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonCopy, "simpleButtonCopy");
            this.simpleButtonCopy.Name = "simpleButtonCopy";
            this.simpleButtonCopy.StyleController = this.layoutControlButtonsMaintenance;
            this.simpleButtonCopy.Click += new System.EventHandler(this.SimpleButtonCopy_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.StyleController = this.layoutControlButtonsMaintenance;
            this.simpleButtonDelete.Click += new System.EventHandler(this.SimpleButtonDelete_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNew,
            this.layoutControlItemDelete,
            this.layoutControlItemCopy,
            this.layoutControlItemExport});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup1.ShowInCustomizationForm = false;
            this.layoutControlGroup1.Size = new System.Drawing.Size(1435, 50);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemNew
            // 
            this.layoutControlItemNew.Control = this.simpleButtonAdd;
            this.layoutControlItemNew.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemNew.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNew.Name = "layoutControlItemNew";
            this.layoutControlItemNew.Size = new System.Drawing.Size(98, 48);
            this.layoutControlItemNew.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNew.TextVisible = false;
            this.layoutControlItemNew.TrimClientAreaToControl = false;
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemDelete.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(98, 48);
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            this.layoutControlItemDelete.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCopy
            // 
            this.layoutControlItemCopy.Control = this.simpleButtonCopy;
            this.layoutControlItemCopy.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemCopy.Location = new System.Drawing.Point(196, 0);
            this.layoutControlItemCopy.Name = "layoutControlItemCopy";
            this.layoutControlItemCopy.Size = new System.Drawing.Size(98, 48);
            this.layoutControlItemCopy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCopy.TextVisible = false;
            this.layoutControlItemCopy.TrimClientAreaToControl = false;
            // 
            // layoutControlItemExport
            // 
            this.layoutControlItemExport.Control = this.simpleButtonImportExport;
            this.layoutControlItemExport.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItemExport.Location = new System.Drawing.Point(294, 0);
            this.layoutControlItemExport.Name = "layoutControlItemExport";
            this.layoutControlItemExport.Size = new System.Drawing.Size(1121, 48);
            this.layoutControlItemExport.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExport.TextVisible = false;
            this.layoutControlItemExport.TrimClientAreaToControl = false;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.StyleController = this.layoutControlButtonsSelect;
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // layoutControlButtonsSelect
            // 
            this.layoutControlButtonsSelect.AllowCustomization = false;
            this.layoutControlButtonsSelect.Controls.Add(this.simpleButtonCancel);
            this.layoutControlButtonsSelect.Controls.Add(this.simpleButtonOK);
            resources.ApplyResources(this.layoutControlButtonsSelect, "layoutControlButtonsSelect");
            this.layoutControlButtonsSelect.Name = "layoutControlButtonsSelect";
            this.layoutControlButtonsSelect.Root = this.layoutControlGroup2;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.StyleController = this.layoutControlButtonsSelect;
            this.simpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemOK,
            this.layoutControlItemCancel});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup2.ShowInCustomizationForm = false;
            this.layoutControlGroup2.Size = new System.Drawing.Size(1435, 50);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItemOK
            // 
            this.layoutControlItemOK.Control = this.simpleButtonOK;
            this.layoutControlItemOK.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemOK.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemOK.Name = "layoutControlItemOK";
            this.layoutControlItemOK.Size = new System.Drawing.Size(98, 48);
            this.layoutControlItemOK.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOK.TextVisible = false;
            this.layoutControlItemOK.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemCancel.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItemCancel.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new System.Drawing.Size(1317, 48);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            this.layoutControlItemCancel.TrimClientAreaToControl = false;
            // 
            // popupMenuBaseGrid
            // 
            // Add links in sequential order.
            this.popupMenuBaseGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSelect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeselect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemFindReferences)});
            this.popupMenuBaseGrid.Manager = this.barManagerBaseGrid;
            this.popupMenuBaseGrid.Name = "popupMenuBaseGrid";
            this.popupMenuBaseGrid.BeforePopup += new System.ComponentModel.CancelEventHandler(this.PopupMenuBaseGrid_BeforePopup);
            // 
            // barButtonItemNew
            // 
            resources.ApplyResources(this.barButtonItemNew, "barButtonItemNew");
            this.barButtonItemNew.Id = 0;
            this.barButtonItemNew.Name = "barButtonItemNew";
            this.barButtonItemNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PopupNewItem);
            // 
            // barButtonItemDelete
            // 
            resources.ApplyResources(this.barButtonItemDelete, "barButtonItemDelete");
            this.barButtonItemDelete.Id = 1;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PopUpDeleteItem);
            // 
            // barButtonItemCopy
            // 
            resources.ApplyResources(this.barButtonItemCopy, "barButtonItemCopy");
            this.barButtonItemCopy.Id = 2;
            this.barButtonItemCopy.Name = "barButtonItemCopy";
            this.barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PopUpMenuCopyItem);
            // 
            // barButtonItemSelect
            // 
            resources.ApplyResources(this.barButtonItemSelect, "barButtonItemSelect");
            this.barButtonItemSelect.Id = 6;
            this.barButtonItemSelect.Name = "barButtonItemSelect";
            this.barButtonItemSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSelect_ItemClick);
            // 
            // barButtonItemDeselect
            // 
            resources.ApplyResources(this.barButtonItemDeselect, "barButtonItemDeselect");
            this.barButtonItemDeselect.Id = 7;
            this.barButtonItemDeselect.Name = "barButtonItemDeselect";
            this.barButtonItemDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDeselect_ItemClick);
            // 
            // barButtonItemImportExport
            // 
            resources.ApplyResources(this.barButtonItemImportExport, "barButtonItemImportExport");
            this.barButtonItemImportExport.Id = 8;
            this.barButtonItemImportExport.Name = "barButtonItemImportExport";
            this.barButtonItemImportExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemImportExport_ItemClick);
            // 
            // barManagerBaseGrid
            // 
            this.barManagerBaseGrid.DockControls.Add(this.barDockControlTop);
            this.barManagerBaseGrid.DockControls.Add(this.barDockControlBottom);
            this.barManagerBaseGrid.DockControls.Add(this.barDockControlLeft);
            this.barManagerBaseGrid.DockControls.Add(this.barDockControlRight);
            this.barManagerBaseGrid.Form = this;
            this.barManagerBaseGrid.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemNew,
            this.barButtonItemDelete,
            this.barButtonItemCopy,
            this.barLinkContainerItem1,
            this.barButtonItemSelect,
            this.barButtonItemDeselect,
            this.barButtonItemImportExport,
            this.barButtonItemFindReferences});
            this.barManagerBaseGrid.MaxItemId = 10;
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
            // barLinkContainerItem1
            // 
            resources.ApplyResources(this.barLinkContainerItem1, "barLinkContainerItem1");
            this.barLinkContainerItem1.Id = 3;
            this.barLinkContainerItem1.Name = "barLinkContainerItem1";
            // 
            // timerScrollingByDraging
            // 
            this.timerScrollingByDraging.Interval = 75;
            this.timerScrollingByDraging.Tick += new System.EventHandler(this.timerScrollingByDragging_Tick);
            // 
            // panelControlProgress
            // 
            this.panelControlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlProgress.Controls.Add(this.marqueeProgressBarControl1);
            resources.ApplyResources(this.panelControlProgress, "panelControlProgress");
            this.panelControlProgress.Name = "panelControlProgress";
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
            this.marqueeProgressBarControl1.MenuManager = this.barManagerBaseGrid;
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Cycle;
            this.marqueeProgressBarControl1.Properties.ShowTitle = true;
            // 
            // barButtonItemFindReferences
            // 
            resources.ApplyResources(this.barButtonItemFindReferences, "barButtonItemFindReferences");
            this.barButtonItemFindReferences.Id = 9;
            this.barButtonItemFindReferences.Name = "barButtonItemFindReferences";
            this.barButtonItemFindReferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFindReferences_ItemClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridControlBase);
            this.Controls.Add(this.layoutControlButtonsSelect);
            this.Controls.Add(this.layoutControlButtonsMaintenance);
            this.Controls.Add(this.panelControlProgress);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BaseGridUC";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardViewBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtonsMaintenance)).EndInit();
            this.layoutControlButtonsMaintenance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtonsSelect)).EndInit();
            this.layoutControlButtonsSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBaseGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBaseGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).EndInit();
            this.panelControlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
