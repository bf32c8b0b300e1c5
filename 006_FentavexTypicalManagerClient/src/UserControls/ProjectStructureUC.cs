/*
 * A tree control for a project's product structure, built on NewLevelTreeUC: it adds a context
 * menu of tree commands and a Configure command button, and passes selected products to its owner
 * through events. The constructor builds the designer layout first, then attaches the extra menu
 * item and the command button, then overwrites menu captions from the settings. Creating, copying,
 * deleting and importing nodes go to base-class methods, while tag-id generation, restructuring,
 * product-only deletion and configuration are only raised as events for a subscriber to act on.
 * Level creation is wrapped so that the attribute monitor's circular message stays off while a
 * level is built.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Guard;
using NewLevelEventArgs = Fentavex.TypicalManager.Common.UI.Events.ItemEventArgs<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProjectProduct>;
namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Implements IButtonExtender so that fButtonExtenderHelper can attach the Configure command
    /// button to this control.
    /// </summary>
    public class ProjectStructureUC : NewLevelTreeUC, IButtonExtender
    {
        private const string DeleteProductsOnlyText = "Delete products only";

        /// <summary>
        /// Taken from ServiceLocator, not from the constructor arguments; AddConfigureButton needs
        /// it, so it must be set before that call.
        /// </summary>
        private readonly IButtonExtenderHelper fButtonExtenderHelper;
        /// <summary>
        /// Lazy, so the presenter is first created when CreateLevel reads Value, not when the
        /// control is built.
        /// </summary>
        private readonly Lazy<IAttributeMonitorPresenter> fAttributeValueMonitorHelper;

        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarSubItem barButtonItem_New;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_NewRow;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_NewSubRow;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Delete;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ExpandAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_CollapseAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ExpandNode;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Select;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Deselect;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ExportExcel;
        private DevExpress.XtraBars.PopupMenu popupMenuFunctionalStructure;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_GenerateTagId;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopy;
        private DevExpress.XtraBars.BarSubItem barSubItemImportExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExportByTagId;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExportByStructureId;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExportByRefId;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportExportByExternalRefId;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_RestructureByFormat;

        /// <summary>
        /// The order matters: InitializeComponent creates the bar items, and every later step and
        /// caption assignment uses them.
        /// </summary>
        internal ProjectStructureUC(NewLevelTreeSettings settings, Lazy<IAttributeMonitorPresenter> attributeValueMonitorHelper)
            : base(settings)
        {
            fAttributeValueMonitorHelper = IsNotNull(attributeValueMonitorHelper, nameof(IAttributeMonitorPresenter));
            fButtonExtenderHelper = ServiceLocator.Get<IButtonExtenderHelper>();
            InitializeComponent();
            InitializeView();

            AddConfigureButton();

            barButtonItem_NewRow.Caption = settings.NewNodeCaption;
            barButtonItem_NewSubRow.Caption = settings.NewChildNodeCaption;
            // ImportExportPossibilities must hold at least three entries, or indexing throws here;
            // the fourth item, by External ref. id, keeps its designer caption.
            barButtonItemImportExportByTagId.Caption = settings.ImportExportPossibilities[0];
            barButtonItemImportExportByStructureId.Caption = settings.ImportExportPossibilities[1];
            barButtonItemImportExportByRefId.Caption = settings.ImportExportPossibilities[2];
        }

        /// <summary>
        /// Reads the data source again and keeps the expansion; forceLoadAllNodes first has the tree create every node,
        /// so that products added under a collapsed node have theirs.
        /// </summary>
        public void RefreshData(bool forceLoadAllNodes, bool saveNodeStates = true)
        {
            // The state is saved before the refresh rebuilds the nodes; otherwise there would be
            // no expansion left to restore.
            if (saveNodeStates) SaveTreeListState();
            DbTreeList.RefreshDataSource();
            if (forceLoadAllNodes)
            {
                // Expanding everything makes the tree create every node, and collapsing right
                // after undoes the visible expansion. If saveNodeStates is false, the tree is left
                // fully collapsed.
                DbTreeList.ExpandAll();
                DbTreeList.CollapseAll();
            }
            // The saved state is restored last, so it overrides the CollapseAll above.
            if (saveNodeStates) LoadTreeListState(null);
        }

        /// <summary>
        /// Raised with the focused record when the Configure command runs.
        /// </summary>
        internal event Fentavex.TypicalManager.Common.UI.Events.ItemEventHandler<IProjectProduct> OnConfigure;
        /// <summary>
        /// This event and the two below only pass the selected products on; the work is done by the
        /// subscriber.
        /// </summary>
        internal event EventHandler<ItemsEventArgs<ProjectProduct>> OnGenerateTagId;
        internal event EventHandler<ItemsEventArgs<ProjectProduct>> OnRestructureByFormat;
        internal event EventHandler<ItemsEventArgs<ProjectProduct>> OnDeleteProductOnly;
        private void InitializeView()
        {
            // Also set by InitializeComponent; the base tree shows this menu on right-click.
            ManualPopUpMenu = popupMenuFunctionalStructure;
            // The product-only delete item is added in code, not in the designer, so it also needs
            // a handler wired here.
            AddRemoveProductOnlyButton();
        }
        private void AddConfigureButton()
        {
            // The handler takes the focused record from GetFocusedRecord. The first predicate
            // decides when the command is available, and the second always returns true.
            fButtonExtenderHelper.AddCommandButton<IProjectProduct>(
                this,
                 "Caption_Configure",
                 item => { OnConfigure?.Invoke(this, new NewLevelEventArgs(item)); },
                 item =>
                 {
                     var itemRecord = item;
                     // A null item gives false here, and IsNew == false below also gives false for
                     // null, so a missing focus disables the command.
                     var productIsNotNull = itemRecord?.Product != null;
                     // Configure works on one product, so the command stays off while several rows
                     // are selected, even if the focused one qualifies.
                     var selectedObjectEqualsOne = GetSelectedObjects().Count == 1;
                     var isNotNew = item?.IsNew == false;
                     return productIsNotNull && isNotNew && selectedObjectEqualsOne;
                 },
                 item => true,
                 GetFocusedRecord<IProjectProduct>,
                 3);
        }

        /// <summary>
        /// Each handler below forwards a menu click to a base-class tree operation without
        /// arguments.
        /// </summary>
        private void barButtonItem_NewRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCreateNewLevel();
        }

        private void barButtonItem_NewSubRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCreateNewSubLevel();
        }

        private void barButtonItem_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCopy();
        }

        private void barButtonItem_Delete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteNodes();
        }

        private void barButtonItem_ExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExpandAllNodes();
        }

        private void barButtonItem_CollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            CollapseAllNodes();
        }

        private void barButtonItem_ExpandNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExpandNode();
        }

        protected override void CreateLevel(bool isCopyAction, InsertPosition insertPosition)
        {
            // The finally block turns the circular message back on even if base.CreateLevel
            // throws; without it, the monitor would stay muted after a failed insert.
            try
            {
                fAttributeValueMonitorHelper.Value.SuppressCircularMessage();
                base.CreateLevel(isCopyAction, insertPosition);
            }
            finally
            {
                fAttributeValueMonitorHelper.Value.InciteCircularMessage();
            }
        }

        private void barButtonItem_GenerateTagId_ItemClick(object sender, ItemClickEventArgs e)
        {
            // ToList copies the selection, so handlers get a fixed list even if the selection
            // changes while they run.
            OnGenerateTagId?.Invoke(this, new ItemsEventArgs<ProjectProduct>(GetSelectedItems<ProjectProduct>().ToList()));
        }

        /// <summary>
        /// All four Import/Export items share this handler and pass sender and arguments on
        /// unchanged, so whatever tells them apart must come from those.
        /// </summary>
        private void barButtonItemImportExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoImport(sender, e);
        }

        private void AddRemoveProductOnlyButton()
        {
            var buttonRemoveProductOnlyItem = new BarButtonItem { Caption = DeleteProductsOnlyText };
            buttonRemoveProductOnlyItem.ItemClick += buttonRemoveProductOnly_ItemClick;

            // Adds the item to the popup menu through the base class, after the designer links.
            AddCustomButtonToPopupMenu(buttonRemoveProductOnlyItem, false);
        }

        private void buttonRemoveProductOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Raised with the selected items copied to a list, the same way as the other selection
            // events.
            OnDeleteProductOnly?.Invoke(this, new ItemsEventArgs<ProjectProduct>(GetSelectedItems<ProjectProduct>().ToList()));
        }

        private void barButtonItem_RestructureByFormat_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnRestructureByFormat?.Invoke(this, new ItemsEventArgs<ProjectProduct>(GetSelectedItems<ProjectProduct>().ToList()));
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the popup menus and the bar manager created with it,
            // so they are disposed here.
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
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem_NewRow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_NewSubRow = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem_New = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_CollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ExpandNode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Select = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Deselect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ExportExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_GenerateTagId = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemImportExport = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemImportExportByTagId = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportExportByStructureId = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportExportByRefId = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportExportByExternalRefId = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_RestructureByFormat = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuFunctionalStructure = new DevExpress.XtraBars.PopupMenu(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).BeginInit();
            this.fLayoutControl_Footer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFunctionalStructure)).BeginInit();
            this.SuspendLayout();

            // 
            // fLayoutControl_Footer
            // 
            this.fLayoutControl_Footer.Controls.Add(this.simpleButton2);
            this.fLayoutControl_Footer.Controls.Add(this.simpleButton1);
            this.fLayoutControl_Footer.Controls.Add(this.dropDownButton1);
            this.fLayoutControl_Footer.Location = new System.Drawing.Point(0, 673);
            this.fLayoutControl_Footer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize
                = new System.Drawing.Rectangle(2037, 195, 250, 350);
            this.fLayoutControl_Footer.OptionsView.UseDefaultDragAndDropRendering = false;
            this.fLayoutControl_Footer.Size = new System.Drawing.Size(0, 27);
            this.fLayoutControl_Footer.Controls.SetChildIndex(this.dropDownButton1, 0);
            this.fLayoutControl_Footer.Controls.SetChildIndex(this.simpleButton1, 0);
            this.fLayoutControl_Footer.Controls.SetChildIndex(this.simpleButton2, 0);

            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(110, 3);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(94, 22);
            this.simpleButton1.StyleController = this.fLayoutControl_Footer;
            this.simpleButton1.TabIndex = 24;
            this.simpleButton1.Text = "simpleButton1";
            //
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButton1;
            this.layoutControlItem3.Location = new System.Drawing.Point(98, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;

            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(208, 3);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(94, 22);
            this.simpleButton2.StyleController = this.fLayoutControl_Footer;
            this.simpleButton2.TabIndex = 25;
            this.simpleButton2.Text = "simpleButton2";
            //
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButton2;
            this.layoutControlItem4.Location = new System.Drawing.Point(196, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            //
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(294, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(1169, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.dropDownButton1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(1, 1);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(98, 26);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // dropDownButton1
            //
            this.dropDownButton1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dropDownButton1.Location = new System.Drawing.Point(12, 3);
            this.dropDownButton1.MenuManager = this.fBarManagerBaseDBTreeList;
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(94, 22);
            this.dropDownButton1.StyleController = this.fLayoutControl_Footer;
            this.dropDownButton1.TabIndex = 23;
            this.dropDownButton1.Text = "dropDownButton1";
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_NewRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_NewSubRow)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // barButtonItem_NewRow
            // 
            this.barButtonItem_NewRow.Caption = "Row";
            this.barButtonItem_NewRow.Id = 10;
            this.barButtonItem_NewRow.Name = "barButtonItem_NewRow";
            this.barButtonItem_NewRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_NewRow_ItemClick);
            // 
            // barButtonItem_NewSubRow
            // 
            this.barButtonItem_NewSubRow.Caption = "Sub-row";
            this.barButtonItem_NewSubRow.Id = 11;
            this.barButtonItem_NewSubRow.Name = "barButtonItem_NewSubRow";
            this.barButtonItem_NewSubRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_NewSubRow_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControl5);
            this.barManager.DockControls.Add(this.barDockControl6);
            this.barManager.DockControls.Add(this.barDockControl7);
            this.barManager.DockControls.Add(this.barDockControl8);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_New,
            this.barButtonItem_Delete,
            this.barButtonItem_ExpandAll,
            this.barButtonItem_CollapseAll,
            this.barButtonItem_ExpandNode,
            this.barButtonItem_Select,
            this.barButtonItem_Deselect,
            this.barButtonItem_ExportExcel,
            this.barButtonItem_NewRow,
            this.barButtonItem_NewSubRow,
            this.barButtonItem_GenerateTagId,
            this.barButtonItemCopy,
            this.barSubItemImportExport,
            this.barButtonItemImportExportByTagId,
            this.barButtonItemImportExportByStructureId,
            this.barButtonItemImportExportByRefId,
            this.barButtonItemImportExportByExternalRefId,
            this.barButtonItem_RestructureByFormat});
            this.barManager.MaxItemId = 32;
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(1434, 0);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl6.Location = new System.Drawing.Point(0, 572);
            this.barDockControl6.Size = new System.Drawing.Size(1434, 0);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 0);
            this.barDockControl7.Size = new System.Drawing.Size(0, 572);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(1434, 0);
            this.barDockControl8.Size = new System.Drawing.Size(0, 572);
            // 
            // barButtonItem_New
            // 
            this.barButtonItem_New.Caption = "New";
            this.barButtonItem_New.Id = 9;
            this.barButtonItem_New.Name = "barButtonItem_New";
            // 
            // barButtonItem_Delete
            // 
            this.barButtonItem_Delete.Caption = "Delete";
            this.barButtonItem_Delete.Id = 1;
            this.barButtonItem_Delete.Name = "barButtonItem_Delete";
            this.barButtonItem_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Delete_ItemClick);
            // 
            // barButtonItem_ExpandAll
            // 
            this.barButtonItem_ExpandAll.Caption = "Expand all";
            this.barButtonItem_ExpandAll.Id = 2;
            this.barButtonItem_ExpandAll.Name = "barButtonItem_ExpandAll";
            this.barButtonItem_ExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ExpandAll_ItemClick);
            // 
            // barButtonItem_CollapseAll
            // 
            this.barButtonItem_CollapseAll.Caption = "Collapse all";
            this.barButtonItem_CollapseAll.Id = 3;
            this.barButtonItem_CollapseAll.Name = "barButtonItem_CollapseAll";
            this.barButtonItem_CollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_CollapseAll_ItemClick);
            // 
            // barButtonItem_ExpandNode
            // 
            this.barButtonItem_ExpandNode.Caption = "Expand node";
            this.barButtonItem_ExpandNode.Id = 4;
            this.barButtonItem_ExpandNode.Name = "barButtonItem_ExpandNode";
            this.barButtonItem_ExpandNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ExpandNode_ItemClick);
            // 
            // barButtonItem_Select
            // 
            this.barButtonItem_Select.Caption = "Select 'New page'";
            this.barButtonItem_Select.Id = 5;
            this.barButtonItem_Select.Name = "barButtonItem_Select";
            // 
            // barButtonItem_Deselect
            // 
            this.barButtonItem_Deselect.Caption = "Deselect 'New page'";
            this.barButtonItem_Deselect.Id = 6;
            this.barButtonItem_Deselect.Name = "barButtonItem_Deselect";
            // 
            // barButtonItem_ExportExcel
            // 
            this.barButtonItem_ExportExcel.Caption = "Export";
            this.barButtonItem_ExportExcel.Id = 7;
            this.barButtonItem_ExportExcel.Name = "barButtonItem_ExportExcel";

            // 
            // barButtonItem_GenerateTagId
            // 
            this.barButtonItem_GenerateTagId.Caption = "Generate tag id";
            this.barButtonItem_GenerateTagId.Id = 23;
            this.barButtonItem_GenerateTagId.Name = "barButtonItem_GenerateTagId";
            this.barButtonItem_GenerateTagId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_GenerateTagId_ItemClick);
            // 
            // barButtonItemCopy
            // 
            this.barButtonItemCopy.Caption = "Copy";
            this.barButtonItemCopy.Id = 26;
            this.barButtonItemCopy.Name = "barButtonItemCopy";
            this.barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Copy_ItemClick);
            // 
            // barSubItemImportExport
            // 
            this.barSubItemImportExport.Caption = "Import/Export";
            this.barSubItemImportExport.Id = 27;
            this.barSubItemImportExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportExportByTagId),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportExportByStructureId),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportExportByRefId),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportExportByExternalRefId)});
            this.barSubItemImportExport.Name = "barSubItemImportExport";
            // 
            // barButtonItemImportExportByTagId
            // 
            this.barButtonItemImportExportByTagId.Caption = "by Tag id";
            this.barButtonItemImportExportByTagId.Id = 28;
            this.barButtonItemImportExportByTagId.Name = "barButtonItemImportExportByTagId";
            this.barButtonItemImportExportByTagId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportExport_ItemClick);
            // 
            // barButtonItemImportExportByStructureId
            // 
            this.barButtonItemImportExportByStructureId.Caption = "by Structure id";
            this.barButtonItemImportExportByStructureId.Id = 29;
            this.barButtonItemImportExportByStructureId.Name = "barButtonItemImportExportByStructureId";
            this.barButtonItemImportExportByStructureId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportExport_ItemClick);
            // 
            // barButtonItemImportExportByRefId
            // 
            this.barButtonItemImportExportByRefId.Caption = "by Ref. id";
            this.barButtonItemImportExportByRefId.Id = 30;
            this.barButtonItemImportExportByRefId.Name = "barButtonItemImportExportByRefId";
            this.barButtonItemImportExportByRefId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportExport_ItemClick);
            // 
            // barButtonItemImportExportByExternalRefId
            // 
            this.barButtonItemImportExportByExternalRefId.Caption = "by External ref. id";
            this.barButtonItemImportExportByExternalRefId.Id = 30;
            this.barButtonItemImportExportByExternalRefId.Name = "barButtonItemImportExportByExternalRefId";
            this.barButtonItemImportExportByExternalRefId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportExport_ItemClick);
            // 
            // barButtonItem_RestructureByFormat
            // 
            this.barButtonItem_RestructureByFormat.Caption = "Restructure tag id";
            this.barButtonItem_RestructureByFormat.Id = 31;
            this.barButtonItem_RestructureByFormat.Name = "barButtonItem_RestructureByFormat";
            this.barButtonItem_RestructureByFormat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_RestructureByFormat_ItemClick);
            // 
            // popupMenuFunctionalStructure
            // 
            this.popupMenuFunctionalStructure.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_NewRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_NewSubRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemImportExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_GenerateTagId),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_RestructureByFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ExpandNode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_CollapseAll)});
            this.popupMenuFunctionalStructure.Manager = this.barManager;
            this.popupMenuFunctionalStructure.Name = "popupMenuFunctionalStructure";

            // 
            // ProjectStructureUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.ManualPopUpMenu = this.popupMenuFunctionalStructure;
            this.Name = "ProjectStructureUC";
            this.ShowPanelButton = false;
            this.Size = new System.Drawing.Size(1434, 572);
            this.Controls.SetChildIndex(this.barDockControl5, 0);
            this.Controls.SetChildIndex(this.barDockControl6, 0);
            this.Controls.SetChildIndex(this.barDockControl8, 0);
            this.Controls.SetChildIndex(this.barDockControl7, 0);
            this.Controls.SetChildIndex(this.fLayoutControl_Footer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).EndInit();
            this.fLayoutControl_Footer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFunctionalStructure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
