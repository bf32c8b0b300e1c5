using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Business;

namespace Fentavex.TypicalManager.Client.UserControls
{
    using DevExpress.Utils.Menu;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using System.Linq;

    using System.Collections.Generic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;

    using Fentavex.TypicalManager.Client.UserControls.Base;

    using Fentavex.TypicalManager.Common.UI.Extensions;
    using Fentavex.TypicalManager.BusinessLayer;

    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Client.UserControls.Base;

    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class ProjectPanelIoViewUC : BaseGridUC
    {
        internal delegate void DoDivideSpareIo(List<Panel> panels);

        internal delegate Boolean DoDivideUnassignedIo(bool onlySelected, IList<IFentavexBase> selection, Boolean isDefaultSorting);

        internal delegate Boolean DoRemoveAssignedIo(bool onlySelected, IList<IFentavexBase> selection, Boolean removeOnlySpareIo);

        private readonly string fDivideIoByDefaultSorting = Properties.Resources.GetString("DivideIoByDefaultSorting");

        private readonly string fDivideIoByProjectSorting = Properties.Resources.GetString("DivideIoByCurrentSorting");

        private readonly string fDivideAllIo = Properties.Resources.GetString("DivideAllIo");

        private readonly string fDivideSelectedIo = Properties.Resources.GetString("DivideSelectedIo");

        private IContainer components;

        private PanelControl panelControlButtonsMaintenance;

        private BarManager barManagerProjectIo;

        private BarDockControl barDockControlTop;

        private BarDockControl barDockControlBottom;

        private BarDockControl barDockControlLeft;

        private BarDockControl barDockControlRight;

        private BarButtonItem barButtonItemDivideByProjectIoSorting;

        private BarButtonItem barButtonItemDivideByDefaultSorting;

        private BarButtonItem barButtonItemDivideToAll;

        private BarButtonItem barButtonItemDivideToSelection;

        private BarSubItem barSubItemDivideByDefaultSorting;

        private BarButtonItem barButtonItemDivideToAllDefault;

        private BarButtonItem barButtonItemDivideToSelectionDefault;

        private BarSubItem barSubItemDivideByProjectIoSorting;

        private BarButtonItem barButtonItemDivideToAllProjectIo;

        private BarButtonItem barButtonItemDivideSpareIoToAll;

        private BarButtonItem barButtonItemDivideSpareIoToSelection;

        private BarButtonItem barButtonItemDivideToSelectionProjectIo;

        private BarButtonItem barButtonItemRemoveIoFromAll;

        private BarButtonItem barButtonItemRemoveIoFromSelection;

        private BarButtonItem barButtonItemRemoveSpareIoFromAll;

        private BarButtonItem barButtonItemRemoveSpareIoFromSelection;

        private PopupMenu popupMenuProjectIo;

        private DropDownButton dropDownButtonDivide;

        private DropDownButton dropDownButtonDivideSpare;

        private DropDownButton dropDownButtonRemove;

        private PopupMenu popupMenuDivideIoSorting;

        private PopupMenu popupMenuRemoveIoFrom;

        private PopupMenu popupMenuDivideIoTo;

        private PopupMenu popupMenuDivideSpareIoTo;

        private BarSubItem barSubItemDivideIO;

        private LayoutControl layoutControlButtons;

        private LayoutControlGroup layoutControlGroup1;

        private LayoutControlItem layoutControlItem1;

        private LayoutControlItem layoutControlItem2;

        private LayoutControlItem layoutControlItem3;

        internal event DoDivideSpareIo OnDivideSpareIoToPanels;

        internal event DoDivideUnassignedIo OnDivideUnassignedIo;

        internal event DoRemoveAssignedIo OnRemoveAssignedIo;

        /// <summary>
        /// Default ctor for UI editor table of physical io (PIO) of panel (CircuitBoard)
        /// </summary>
        /// <param name="guiView">view through which the grid control was created</param>
        /// <param name="dragDropMode">decide whether to support drag and drop of grid rows by way of includes the required logic in the IView implementation</param>
        /// <param name="divideIoActionText">text for button divide used fixed language sorting (done during initialization user control)</param>
        /// <param name="isPanelIoView">decide whether to support special logic on panel io view</param>
        public ProjectPanelIoViewUC(GuiView guiView, DragDropMode dragDropMode, String divideIoActionText, Boolean isPanelIoView)
            : base(guiView, dragDropMode, Position.Right)
        {
            InitializeComponent();
            ManualPopUpMenu = popupMenuProjectIo;
            dropDownButtonDivide.Text = divideIoActionText;

            if (isPanelIoView)
            {
                InitializeProjectIoDetailView();
            }
        }

        /// <summary>
        /// maintain buttons for divide io by default or current sorting
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event arguments</param>
        private void DropDownButtonDivideArrowButtonClick(object sender, EventArgs e)
        {
            // choice about divide selected IO LAs where divide LA can be divided by default or current sorting
            dropDownButtonDivide.DropDownControl = popupMenuDivideIoSorting;
        }

        /// <summary>
        /// maintain buttons for divide selected/all
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event arguments</param>
        private void DropDownButtonDivide_Click(object sender, EventArgs e)
        {
            dropDownButtonDivide.DropDownControl = popupMenuDivideIoTo;

            // when divide by default or project sorting was changed then divide IO directly - not show popup menu
            if (dropDownButtonDivide.DropDownArrowStyle == DropDownArrowStyle.Show)
            {
                dropDownButtonDivide.ShowDropDown();
            }
        }

        #region Event - Handling of toolbar menu items for dividing IO

        /// <summary>
        /// State text of button divide by using default sorting
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event arguments</param>
        private void BarButtonItemDivideByDefaultSorting(object sender, ItemClickEventArgs e)
        {
            dropDownButtonDivide.Text = fDivideIoByDefaultSorting;
        }

        /// <summary>
        /// State text of button divide by using actual project sorting
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event arguments</param>
        private void BarButtonItemDivideByProjectIoSorting(object sender, ItemClickEventArgs e)
        {
            dropDownButtonDivide.Text = fDivideIoByProjectSorting;
        }

        private void BarButtonItemDivideToAllDefaultItemClick(object sender, ItemClickEventArgs e)
        {
            dropDownButtonDivide.Text = fDivideIoByDefaultSorting;
            DivideAll();
        }

        private void BarButtonItemDivideToAllProjectIoItemClick(object sender, ItemClickEventArgs e)
        {
            dropDownButtonDivide.Text = fDivideIoByProjectSorting;
            DivideAll();
        }

        private void BarButtonItemDivideToSelectionDefaultItemClick(object sender, ItemClickEventArgs e)
        {
            dropDownButtonDivide.Text = fDivideIoByDefaultSorting;
            DivideSelected();
        }

        private void BarButtonItemDivideToSelectionProjectIoItemClick(object sender, ItemClickEventArgs e)
        {
            dropDownButtonDivide.Text = fDivideIoByProjectSorting;
            DivideSelected();
        }

        private void BarButtonItemDivideToAllItemClick(object sender, ItemClickEventArgs e)
        {
            DivideAll();
        }

        private void BarButtonItemDivideToSelectionItemClick(object sender, ItemClickEventArgs e)
        {
            DivideSelected();
        }

        #endregion Event - Handling of toolbar menu items for dividing IO

        #region Event - Handling of toolbar menu items for removing IO

        private void BarButtonItemRemoveIoAllClick(object sender, ItemClickEventArgs e)
        {
            RemoveAllAssignedIo(false);
        }

        private void BarButtonItemRemoveIoSelectedClick(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedAssignedIo(false);
        }

        private void BarButtonItemRemoveSpareIoAllClick(object sender, ItemClickEventArgs e)
        {
            RemoveAllAssignedIo(true);
        }

        private void BarButtonItemRemoveSpareIoSelectedClick(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedAssignedIo(true);
        }

        #endregion Event - Handling of toolbar menu items for removing IO

        /// <summary>
        /// Call CDLA corresponding to filter/order of LAs in grid with store user setting
        /// </summary>
        private void DivideAll()
        {
            StoreUserSetting();

            GridView.SelectAll();

            if (!DivideUnassignedIo(false, IsDefaultSorting))
            {
                GridView.ClearSelection();
            }
        }

        /// <summary>
        /// Call CDLA corresponding to filter/order of LAs in grid with store user setting
        /// </summary>
        private void DivideSelected()
        {
            StoreUserSetting();

            DivideUnassignedIo(true, IsDefaultSorting);
        }

        /// <summary>
        /// flag decide whether grid for problem LAs is sorted by default or project sorting
        /// </summary>
        /// <returns>true when using default order or false when using current project order</returns>
        private bool IsDefaultSorting
        {
            get
            {
                return this.fDivideIoByDefaultSorting.Equals(this.dropDownButtonDivide.Text);
            }
        }

        /// <summary>
        /// store user setting about divide IO by order of grid
        /// </summary>
        private void StoreUserSetting()
        {
            // save user setting about split
            BusinessServices.UserSetting.SetSetting("DivideIoBySortingLastSelected", this.dropDownButtonDivide.Text);
        }

        private void RemoveAllAssignedIo(Boolean removeOnlySpareIo)
        {
            GridView.SelectAll();
            
            if (!RemoveAssignedIo(false, removeOnlySpareIo))
            {
                GridView.ClearSelection();
            }
        }

        private void BarButtonItemDivideSpareIoToAllItemClick(object sender, ItemClickEventArgs e)
        {
            GridView.SelectAll();
            DivideSpareIo(false);
        }

        private void RemoveSelectedAssignedIo(Boolean removeOnlySpareIo)
        {
            RemoveAssignedIo(true, removeOnlySpareIo);
        }

        private void BarButtonItemDivideSpareIoToSelectionItemClick(object sender, ItemClickEventArgs e)
        {
            DivideSpareIo(true);
        }

        private void InitializeProjectIoDetailView()
        {
            this.dropDownButtonRemove.Visible = false;
            this.layoutControlItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControlGroup1.Items.RemoveAt(2);

            this.dropDownButtonDivideSpare.Visible = false;
            this.layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControlGroup1.Items.RemoveAt(1);

            this.barButtonItemDivideToSelection.Caption = fDivideSelectedIo;
            this.barButtonItemDivideToAll.Caption = fDivideAllIo;

            dropDownButtonDivide.DropDownArrowStyle = DropDownArrowStyle.Hide;
        }

        private Boolean DivideUnassignedIo(bool onlySelected, Boolean isDefaultSorting)
        {
            return this.OnDivideUnassignedIo?.Invoke(onlySelected, this.GetGroupAndRowsRecords(onlySelected), isDefaultSorting) ?? false;
        }

        private Boolean RemoveAssignedIo(bool onlySelected, Boolean removeOnlySpareIo)
        {
            return this.OnRemoveAssignedIo?.Invoke(onlySelected, this.GetGroupAndRowsRecords(onlySelected), removeOnlySpareIo) ?? false;
        }

        private void DivideSpareIo(bool onlySelected)
        {
            this.OnDivideSpareIoToPanels?.Invoke(this.GetGroupAndRowsRecords(onlySelected).Cast<Panel>().ToList());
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectPanelIoViewUC));
            this.panelControlButtonsMaintenance = new DevExpress.XtraEditors.PanelControl();
            this.barManagerProjectIo = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemDivideByProjectIoSorting = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideByDefaultSorting = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideToAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideToSelection = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemDivideByDefaultSorting = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDivideToAllDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideToSelectionDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemDivideByProjectIoSorting = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemDivideToAllProjectIo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideSpareIoToAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideSpareIoToSelection = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDivideToSelectionProjectIo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemoveIoFromAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemoveIoFromSelection = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemoveSpareIoFromAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemoveSpareIoFromSelection = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemDivideIO = new DevExpress.XtraBars.BarSubItem();
            this.layoutControlButtons = new DevExpress.XtraLayout.LayoutControl();
            this.dropDownButtonDivide = new DevExpress.XtraEditors.DropDownButton();
            this.dropDownButtonDivideSpare = new DevExpress.XtraEditors.DropDownButton();
            this.dropDownButtonRemove = new DevExpress.XtraEditors.DropDownButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.popupMenuDivideIoSorting = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuRemoveIoFrom = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDivideIoTo = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDivideSpareIoTo = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuProjectIo = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonsMaintenance)).BeginInit();
            this.panelControlButtonsMaintenance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerProjectIo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).BeginInit();
            this.layoutControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivideIoSorting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRemoveIoFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivideIoTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivideSpareIoTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuProjectIo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlButtonsMaintenance
            // 
            resources.ApplyResources(this.panelControlButtonsMaintenance, "panelControlButtonsMaintenance");
            this.panelControlButtonsMaintenance.Controls.Add(this.layoutControlButtons);
            this.panelControlButtonsMaintenance.Name = "panelControlButtonsMaintenance";
            // 
            // barManagerProjectIo
            // 
            this.barManagerProjectIo.DockControls.Add(this.barDockControlTop);
            this.barManagerProjectIo.DockControls.Add(this.barDockControlBottom);
            this.barManagerProjectIo.DockControls.Add(this.barDockControlLeft);
            this.barManagerProjectIo.DockControls.Add(this.barDockControlRight);
            this.barManagerProjectIo.Form = this;
            this.barManagerProjectIo.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemDivideByProjectIoSorting,
            this.barButtonItemDivideByDefaultSorting,
            this.barButtonItemDivideToAll,
            this.barButtonItemDivideToSelection,
            this.barSubItemDivideByDefaultSorting,
            this.barSubItemDivideByProjectIoSorting,
            this.barSubItemDivideIO,
            this.barButtonItemDivideToAllDefault,
            this.barButtonItemDivideToSelectionDefault,
            this.barButtonItemDivideToAllProjectIo,
            this.barButtonItemDivideSpareIoToAll,
            this.barButtonItemDivideSpareIoToSelection,
            this.barButtonItemDivideToSelectionProjectIo,
            this.barButtonItemRemoveIoFromAll,
            this.barButtonItemRemoveIoFromSelection,
            this.barButtonItemRemoveSpareIoFromAll,
            this.barButtonItemRemoveSpareIoFromSelection});
            this.barManagerProjectIo.MaxItemId = 15;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManagerProjectIo;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManagerProjectIo;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManagerProjectIo;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManagerProjectIo;
            // 
            // barButtonItemDivideByProjectIoSorting
            // 
            resources.ApplyResources(this.barButtonItemDivideByProjectIoSorting, "barButtonItemDivideByProjectIoSorting");
            this.barButtonItemDivideByProjectIoSorting.Id = 4;
            this.barButtonItemDivideByProjectIoSorting.Name = "barButtonItemDivideByProjectIoSorting";
            this.barButtonItemDivideByProjectIoSorting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideByProjectIoSorting);
            // 
            // barButtonItemDivideByDefaultSorting
            // 
            resources.ApplyResources(this.barButtonItemDivideByDefaultSorting, "barButtonItemDivideByDefaultSorting");
            this.barButtonItemDivideByDefaultSorting.Id = 5;
            this.barButtonItemDivideByDefaultSorting.Name = "barButtonItemDivideByDefaultSorting";
            this.barButtonItemDivideByDefaultSorting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideByDefaultSorting);
            // 
            // barButtonItemDivideToAll
            // 
            resources.ApplyResources(this.barButtonItemDivideToAll, "barButtonItemDivideToAll");
            this.barButtonItemDivideToAll.Id = 7;
            this.barButtonItemDivideToAll.Name = "barButtonItemDivideToAll";
            this.barButtonItemDivideToAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideToAllItemClick);
            // 
            // barButtonItemDivideSpareIoToAll
            // 
            resources.ApplyResources(this.barButtonItemDivideSpareIoToAll, "barButtonItemDivideSpareIoToAll");
            this.barButtonItemDivideSpareIoToAll.Name = "barButtonItemDivideSpareIoToAll";
            this.barButtonItemDivideSpareIoToAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideSpareIoToAllItemClick);
            // 
            // barButtonItemDivideSpareIoToSelection
            // 
            resources.ApplyResources(this.barButtonItemDivideSpareIoToSelection, "barButtonItemDivideSpareIoToSelection");
            this.barButtonItemDivideSpareIoToSelection.Name = "barButtonItemDivideSpareIoToSelection";
            this.barButtonItemDivideSpareIoToSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideSpareIoToSelectionItemClick);
            // 
            // barButtonItemDivideToSelection
            // 
            resources.ApplyResources(this.barButtonItemDivideToSelection, "barButtonItemDivideToSelection");
            this.barButtonItemDivideToSelection.Id = 8;
            this.barButtonItemDivideToSelection.Name = "barButtonItemDivideToSelection";
            this.barButtonItemDivideToSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideToSelectionItemClick);
            // 
            // barButtonItemRemoveIoFromAll
            // 
            resources.ApplyResources(this.barButtonItemRemoveIoFromAll, "barButtonItemRemoveIoFromAll");
            this.barButtonItemRemoveIoFromAll.Id = 15;
            this.barButtonItemRemoveIoFromAll.Name = "barButtonItemRemoveIoFromAll";
            this.barButtonItemRemoveIoFromAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemoveIoAllClick);
            // 
            // barButtonItemRemoveIoFromSelection
            // 
            resources.ApplyResources(this.barButtonItemRemoveIoFromSelection, "barButtonItemRemoveIoFromSelection");
            this.barButtonItemRemoveIoFromSelection.Id = 16;
            this.barButtonItemRemoveIoFromSelection.Name = "barButtonItemRemoveIoFromSelection";
            this.barButtonItemRemoveIoFromSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemoveIoSelectedClick);
            // 
            // barButtonItemRemoveSpareIoFromAll
            // 
            resources.ApplyResources(this.barButtonItemRemoveSpareIoFromAll, "barButtonItemRemoveSpareIoFromAll");
            this.barButtonItemRemoveSpareIoFromAll.Id = 17;
            this.barButtonItemRemoveSpareIoFromAll.Name = "barButtonItemRemoveSpareIoFromAll";
            this.barButtonItemRemoveSpareIoFromAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemoveSpareIoAllClick);
            // 
            // barButtonItemRemoveSpareIoFromSelection
            // 
            resources.ApplyResources(this.barButtonItemRemoveSpareIoFromSelection, "barButtonItemRemoveSpareIoFromSelection");
            this.barButtonItemRemoveSpareIoFromSelection.Id = 18;
            this.barButtonItemRemoveSpareIoFromSelection.Name = "barButtonItemRemoveSpareIoFromSelection";
            this.barButtonItemRemoveSpareIoFromSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemRemoveSpareIoSelectedClick);
            // 
            // barSubItemDivideByDefaultSorting
            // 
            resources.ApplyResources(this.barSubItemDivideByDefaultSorting, "barSubItemDivideByDefaultSorting");
            this.barSubItemDivideByDefaultSorting.Id = 9;
            this.barSubItemDivideByDefaultSorting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideToAllDefault),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideToSelectionDefault)});
            this.barSubItemDivideByDefaultSorting.Name = "barSubItemDivideByDefaultSorting";
            // 
            // barButtonItemDivideToAllDefault
            // 
            resources.ApplyResources(this.barButtonItemDivideToAllDefault, "barButtonItemDivideToAllDefault");
            this.barButtonItemDivideToAllDefault.Id = 11;
            this.barButtonItemDivideToAllDefault.Name = "barButtonItemDivideToAllDefault";
            this.barButtonItemDivideToAllDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideToAllDefaultItemClick);
            // 
            // barButtonItemDivideToSelectionDefault
            // 
            resources.ApplyResources(this.barButtonItemDivideToSelectionDefault, "barButtonItemDivideToSelectionDefault");
            this.barButtonItemDivideToSelectionDefault.Id = 12;
            this.barButtonItemDivideToSelectionDefault.Name = "barButtonItemDivideToSelectionDefault";
            this.barButtonItemDivideToSelectionDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideToSelectionDefaultItemClick);
            // 
            // barSubItemDivideByProjectIoSorting
            // 
            resources.ApplyResources(this.barSubItemDivideByProjectIoSorting, "barSubItemDivideByProjectIoSorting");
            this.barSubItemDivideByProjectIoSorting.Id = 10;
            this.barSubItemDivideByProjectIoSorting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideToAllProjectIo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideToSelectionProjectIo)});
            this.barSubItemDivideByProjectIoSorting.Name = "barSubItemDivideByProjectIoSorting";
            // 
            // barButtonItemDivideToAllProjectIo
            // 
            resources.ApplyResources(this.barButtonItemDivideToAllProjectIo, "barButtonItemDivideToAllProjectIo");
            this.barButtonItemDivideToAllProjectIo.Id = 13;
            this.barButtonItemDivideToAllProjectIo.Name = "barButtonItemDivideToAllProjectIo";
            this.barButtonItemDivideToAllProjectIo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideToAllProjectIoItemClick);
            // 
            // barButtonItemDivideToSelectionProjectIo
            // 
            resources.ApplyResources(this.barButtonItemDivideToSelectionProjectIo, "barButtonItemDivideToSelectionProjectIo");
            this.barButtonItemDivideToSelectionProjectIo.Id = 14;
            this.barButtonItemDivideToSelectionProjectIo.Name = "barButtonItemDivideToSelectionProjectIo";
            this.barButtonItemDivideToSelectionProjectIo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDivideToSelectionProjectIoItemClick);
            // 
            // barSubItemDivideIO
            // 
            resources.ApplyResources(this.barSubItemDivideIO, "barSubItemDivideIO");
            this.barSubItemDivideIO.Id = 6;
            this.barSubItemDivideIO.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivideByDefaultSorting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDivideByProjectIoSorting)});
            this.barSubItemDivideIO.Name = "barSubItemDivideIO";
            // 
            // layoutControlButtons
            // 
            this.layoutControlButtons.AllowCustomization = false;
            resources.ApplyResources(this.layoutControlButtons, "layoutControlButtons");
            this.layoutControlButtons.Controls.Add(this.dropDownButtonDivide);
            this.layoutControlButtons.Controls.Add(this.dropDownButtonDivideSpare);
            this.layoutControlButtons.Controls.Add(this.dropDownButtonRemove);
            this.layoutControlButtons.Name = "layoutControlButtons";
            this.layoutControlButtons.Root = this.layoutControlGroup1;
            // 
            // dropDownButtonDivide
            // 
            this.dropDownButtonDivide.AutoWidthInLayoutControl = true;
            this.dropDownButtonDivide.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            resources.ApplyResources(this.dropDownButtonDivide, "dropDownButtonDivide");
            this.dropDownButtonDivide.Name = "dropDownButtonDivide";
            this.dropDownButtonDivide.StyleController = this.layoutControlButtons;
            this.dropDownButtonDivide.ArrowButtonClick += new System.EventHandler(this.DropDownButtonDivideArrowButtonClick);
            this.dropDownButtonDivide.Click += new System.EventHandler(this.DropDownButtonDivide_Click);
            // 
            // dropDownButtonDivideSpare
            // 
            this.dropDownButtonDivideSpare.AutoWidthInLayoutControl = true;
            this.dropDownButtonDivideSpare.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.dropDownButtonDivideSpare.DropDownControl = this.popupMenuDivideSpareIoTo;
            resources.ApplyResources(this.dropDownButtonDivideSpare, "dropDownButtonDivideSpare");
            this.dropDownButtonDivideSpare.Name = "dropDownButtonDivideSpare";
            this.dropDownButtonDivideSpare.StyleController = this.layoutControlButtons;
            // 
            // dropDownButtonRemove
            // 
            this.dropDownButtonRemove.AutoWidthInLayoutControl = true;
            this.dropDownButtonRemove.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.dropDownButtonRemove.DropDownControl = this.popupMenuRemoveIoFrom;
            resources.ApplyResources(this.dropDownButtonRemove, "dropDownButtonRemove");
            this.dropDownButtonRemove.Name = "dropDownButtonRemove";
            this.dropDownButtonRemove.StyleController = this.layoutControlButtons;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 1, 1);
            this.layoutControlGroup1.ShowInCustomizationForm = false;
            this.layoutControlGroup1.Size = new System.Drawing.Size(118, 26);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dropDownButtonDivide;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.ShowInCustomizationForm = false;
            this.layoutControlItem1.Size = new System.Drawing.Size(98, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem1.TrimClientAreaToControl = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.dropDownButtonDivideSpare;
            this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem2.Location = new System.Drawing.Point(105, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.ShowInCustomizationForm = false;
            this.layoutControlItem2.Size = new System.Drawing.Size(98, 24);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem2.TrimClientAreaToControl = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.dropDownButtonRemove;
            this.layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutControlItem3.Location = new System.Drawing.Point(210, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.ShowInCustomizationForm = false;
            this.layoutControlItem3.Size = new System.Drawing.Size(98, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem3.TrimClientAreaToControl = false;
            // 
            // popupMenuDivideIoSorting
            // 
            this.popupMenuDivideIoSorting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideByDefaultSorting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideByProjectIoSorting)});
            this.popupMenuDivideIoSorting.Manager = this.barManagerProjectIo;
            this.popupMenuDivideIoSorting.Name = "popupMenuDivideIoSorting";
            // 
            // popupMenuRemoveIoFrom
            // 
            this.popupMenuRemoveIoFrom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemoveIoFromAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemoveIoFromSelection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemoveSpareIoFromAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemoveSpareIoFromSelection)});
            this.popupMenuRemoveIoFrom.Manager = this.barManagerProjectIo;
            this.popupMenuRemoveIoFrom.Name = "popupMenuRemoveIoFrom";
            // 
            // popupMenuDivideIoTo
            // 
            this.popupMenuDivideIoTo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideToAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideToSelection)});
            this.popupMenuDivideIoTo.Manager = this.barManagerProjectIo;
            this.popupMenuDivideIoTo.Name = "popupMenuDivideIoTo";
            // 
            // popupMenuDivideSpareIoTo
            // 
            this.popupMenuDivideSpareIoTo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideSpareIoToAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDivideSpareIoToSelection)});
            this.popupMenuDivideSpareIoTo.Manager = this.barManagerProjectIo;
            this.popupMenuDivideSpareIoTo.Name = "popupMenuDivideSpareIoTo";
            // 
            // popupMenuProjectIo
            // 
            this.popupMenuProjectIo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.barSubItemDivideIO, "Divide I/O")});
            this.popupMenuProjectIo.Manager = this.barManagerProjectIo;
            this.popupMenuProjectIo.Name = "popupMenuProjectIo";
            // 
            // ProjectPanelIoViewUC
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControlButtonsMaintenance);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProjectPanelIoViewUC";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonsMaintenance)).EndInit();
            this.panelControlButtonsMaintenance.ResumeLayout(false);
            this.panelControlButtonsMaintenance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerProjectIo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlButtons)).EndInit();
            this.layoutControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivideIoSorting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRemoveIoFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivideIoTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDivideSpareIoTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuProjectIo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
