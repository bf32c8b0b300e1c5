/*
 * A tree-list user control that adds a footer button bar and a context menu for creating, copying,
 * deleting, expanding, selecting, exporting and importing tree rows. A NewLevelTreeSettings object
 * passed to the public constructor sets up the import/export menu at construction, and sets
 * visibility and captions when the control loads. Creating or copying a row raises
 * OnCreateNewLevel or OnCopyLevel; the handler returns the new business object through the event
 * args. CreateLevel then saves the tree state, refreshes the data source, focuses the new node and
 * can open an editor on it. Focus and selection changes tell any ICommandButton in the footer
 * layout to re-evaluate whether it can run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.IO.Packaging;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System.Drawing;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class NewLevelTreeUC : Base.BaseDBTreeListUC, INewLevelTreeUC
    {
        /// <summary>
        /// Swaps the tree view shown in DbTreeList when SwitchTreeView is called; this control
        /// keeps no other state for it.
        /// </summary>
        private readonly TreeListSwopHelper fTreeListSwopHelper;

        public event CreateNewLevelEventHandler OnCreateNewLevel;

        public event CopyLevelEventHandler OnCopyLevel;

        protected internal NewLevelTreeSettings Settings { get; }

        /// <summary>
        /// Hands the tree list, the collection and both ids to the swap helper, which loads the
        /// view with newTreeId in place of oldTreeId.
        /// </summary>
        public void SwitchTreeView(int oldTreeId, ITreeViewCollection treeCollection, int newTreeId)
        {
            fTreeListSwopHelper.SwopTreeView(DbTreeList, treeCollection, oldTreeId, newTreeId);
        }

        internal NewLevelTreeUC()
        {
            fTreeListSwopHelper = new TreeListSwopHelper();

            InitializeComponent();
            // The designer-built popupMenu becomes the base class's context menu, so
            // AddCustomButtonToPopupMenu's first branch normally targets this same menu.
            ManualPopUpMenu = popupMenu;
            // Shared by CreateLevel: state is saved before the event handler changes data and
            // loaded again after the refresh, so both calls must go through this one helper.
            fTreeListHelper = ServiceLocator.Resolve<ITreeListHelper>();
        }

        readonly ITreeListHelper fTreeListHelper;

        /// <summary>
        /// The chained this() call builds all designer components first, so Settings can change
        /// them here. The tree event handlers are wired only in this constructor, not in the
        /// internal parameterless one.
        /// </summary>
        public NewLevelTreeUC(NewLevelTreeSettings settings) : this()
        {
            Settings = settings;

            if (Settings.ImportExportButtonOption ==
                NewLevelTreeSettings.ImportExportButton.MultipleImportExport)
            {
                // Runs at construction, before Load, so the menu items exist before
                // SetTreeSettings makes the import/export button visible.
                AddImportExportPossibilities(Settings.ImportExportPossibilities);
            }

            DbTreeList.FocusedNodeChanged += DbTreeList_FocusedNodeChanged;
            DbTreeList.SelectionChanged += DbTreeList_SelectionChanged;
        }

        /// <summary>
        /// With the split-button style, clicking the button still runs Button_ImportExport_Click
        /// and the arrow opens the menu. Without it, the button's Click handler is removed so only
        /// the menu items start an import. Every generated item shares the same handler, and
        /// DoImport tells them apart by the sender and args.
        /// </summary>
        private void AddImportExportPossibilities(List<string> possibilityTitles)
        {
            if (Settings.ShowImportExportDropDownArrow)
            {
                simpleButton_ImportExport.DropDownArrowStyle = DropDownArrowStyle.SplitButton;
            }
            else
            {
                simpleButton_ImportExport.Click -= Button_ImportExport_Click;
            }

            int popupSize = possibilityTitles.Count;

            // An empty list keeps the designer's menu links unchanged, and the Click change above
            // has already been applied.
            if (popupSize == 0)
            {
                return;
            }

            LinkPersistInfo[] items = new LinkPersistInfo[popupSize];
            for (int i = 0; i < popupSize; i++)
            {
                string title = possibilityTitles[i];
                BarButtonItem item = new BarButtonItem
                {
                    Caption = title,
                    Name = "barButtonItem_ButtonImportExport_" + title
                };
                item.ItemClick += Button_ImportExport_Click;
                items[i] = new LinkPersistInfo(item);
            }

            // Clears the old links before adding the new ones, so the menu always holds exactly
            // one link per title.
            importExportPopupMenu.LinksPersistInfo.Clear();
            importExportPopupMenu.LinksPersistInfo.AddRange(items);
        }

        private void DbTreeList_SelectionChanged(object sender, EventArgs e)
        {
            RaiseCommandButtonExecuteChanged();
        }

        private void DbTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            RaiseCommandButtonExecuteChanged();
        }

        /// <summary>
        /// Only footer items whose control implements ICommandButton are told to re-query their
        /// CanExecute; the other items are skipped.
        /// </summary>
        private void RaiseCommandButtonExecuteChanged()
        {
            foreach (LayoutControlItem layoutControlItem in layoutControlGroup1.Items)
            {
                if (layoutControlItem.Control is ICommandButton button)
                {
                    button.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Moves DbTreeList into panelControl1, which also holds the bottom-docked layoutControl1
        /// with the footer buttons. BringToFront puts the tree on top of that panel's z-order.
        /// </summary>
        private void DBTreeListUC_Load(object sender, EventArgs e)
        {
            ShowPanelButton = false;

            SetTreeSettings();

            panelControl1.Controls.Add(DbTreeList);
            DbTreeList.BringToFront();


            layoutControl1.AutoSize = true;
        }

        private void SetTreeSettings()
        {
            // The internal parameterless constructor leaves Settings null, so such an instance
            // keeps the designer's captions and visibility.
            if (Settings == null)
            {
                return;
            }

            if (Settings.ShowSelectOptions)
            {
                barButtonItem_Select.Visibility = BarItemVisibility.Always;
                barButtonItem_Deselect.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barButtonItem_Select.Visibility = BarItemVisibility.Never;
                barButtonItem_Deselect.Visibility = BarItemVisibility.Never;
            }

            // Only the Export option shows the stand-alone export button and menu item.
            // ImportExport and MultipleImportExport show only the import/export pair below, and
            // any other value hides both.
            switch (Settings.ImportExportButtonOption)
            {
                case NewLevelTreeSettings.ImportExportButton.Export:
                    layoutControlItemExcel.Visibility = LayoutVisibility.Always;
                    barButtonItem_ExportExcel.Visibility = BarItemVisibility.Always;
                    break;
                default:
                    layoutControlItemExcel.Visibility = LayoutVisibility.Never;
                    barButtonItem_ExportExcel.Visibility = BarItemVisibility.Never;
                    break;
            }

            if (Settings.ImportExportButtonOption == NewLevelTreeSettings.ImportExportButton.ImportExport ||
                Settings.ImportExportButtonOption == NewLevelTreeSettings.ImportExportButton.MultipleImportExport)
            {
                layoutControlItemImportExcel.Visibility = LayoutVisibility.Always;
                barButtonItem_ImportExportExcel.Visibility = BarItemVisibility.Always;
            }
            else
            {
                layoutControlItemImportExcel.Visibility = LayoutVisibility.Never;
                barButtonItem_ImportExportExcel.Visibility = BarItemVisibility.Never;
            }

            // Create new node
            simpleButton_New.Text = Settings.NewButtonCaption;
            barButtonItem_ButtonNewRow.Caption = Settings.NewNodeButtonCaption;
            barButtonItem_ButtonNewSubRow.Caption = Settings.NewChildNodeButtonCaption;

            barButtonItem_NewRow.Caption = Settings.NewNodeCaption;
            barButtonItem_NewSubRow.Caption = Settings.NewChildNodeCaption;
            // In Row mode, the New button loses its drop-down and the sub-row menu entry is
            // hidden. A click then creates a row below the focused one straight away. In every
            // other mode the designer's drop-down with the row and sub-row items stays.
            if (Settings.NewLevelType == NewLevelTreeSettings.CreateNewLevelType.Row)
            {
                barButtonItem_NewSubRow.Visibility = BarItemVisibility.Never;
                simpleButton_New.DropDownControl = null;
                simpleButton_New.Click += barButtonItem_New_ItemClick;
            }

            // Select - Deselect
            barButtonItem_Select.Caption = Settings.SelectCaption;
            barButtonItem_Deselect.Caption = Settings.DeselectCaption;



            // Only the visibility is set here; the Copy actions still do nothing unless
            // OnCopyLevel has a handler.
            if (Settings.AllowCopy)
            {
                layoutControlItemCopy.Visibility = LayoutVisibility.Always;
                barButtonItem_Copy.Visibility = BarItemVisibility.Always;
            }
            else
            {
                layoutControlItemCopy.Visibility = LayoutVisibility.Never;
                barButtonItem_Copy.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// When change the newLevelType will be use to flipp the newLevel button
        /// </summary>
        internal void ChangeNewButtonType(NewLevelTreeSettings.CreateNewLevelType newLevelType)
        {
            // Returning when the type is unchanged keeps a second Row request from adding
            // barButtonItem_New_ItemClick twice; a doubled handler would create two rows per
            // click. The Settings object is changed in place, so whoever passed it in sees the new
            // type.
            if (Settings.NewLevelType == newLevelType)
            {
                return;
            }

            Settings.NewLevelType = newLevelType;

            if (Settings.NewLevelType == NewLevelTreeSettings.CreateNewLevelType.Row)
            {
                barButtonItem_NewSubRow.Visibility = BarItemVisibility.Never;
                simpleButton_New.DropDownControl = null;
                simpleButton_New.Click += barButtonItem_New_ItemClick;
            }
            else if (Settings.NewLevelType == NewLevelTreeSettings.CreateNewLevelType.RowSubRow)
            {
                barButtonItem_NewSubRow.Visibility = BarItemVisibility.Always;
                simpleButton_New.DropDownControl = buttonPopupMenu;
                simpleButton_New.Click -= barButtonItem_New_ItemClick;
            }
        }

        internal void SetImportExportButtonCaption(string caption)
        {
            // A caption that fails HasValue leaves the designer text "&Import/Export" in place.
            if (caption.HasValue())
            {
                simpleButton_ImportExport.Text = caption;
            }
        }

        private void simpleButton_Export_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        private void barButtonItemExportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportToExcel();
        }

        private void simpleButton_Delete_Click(object sender, EventArgs e)
        {
            DeleteNodes();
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
            ExpandNode(DbTreeList.FocusedNode);
        }

        private void barButtonItem_Select_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoSelect();
        }

        private void barButtonItem_Deselect_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoDeselect();
        }

        /// <summary>
        /// Both the button's Click and each generated menu item's ItemClick land here, so DoImport
        /// gets plain EventArgs from the button and ItemClickEventArgs from a menu item.
        /// </summary>
        private void Button_ImportExport_Click(object sender, EventArgs e)
        {
            DoImport(sender, e);
        }

        private void barButtonItem_ImportExportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoImport(sender, e);
        }

        /// <summary>
        /// Declared with plain EventArgs so that it can also be attached to simpleButton_New.Click
        /// in Row mode, as well as to menu ItemClick events.
        /// </summary>
        private void barButtonItem_New_ItemClick(object sender, EventArgs e)
        {
            DoCreateNewLevel();
        }

        private void barButtonItem_NewNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCreateNewLevel();
        }

        private void barButtonItem_NewChildNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCreateNewSubLevel();
        }

        private void barButtonItem_ButtonNewNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCreateNewLevel();
        }

        private void barButtonItem_ButtonNewChildNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCreateNewSubLevel();
        }

        /// <summary>
        /// Does nothing when no OnCreateNewLevel handler is attached. InsertPosition.Below asks for
        /// a sibling of the focused row, and DoCreateNewSubLevel passes AsChild instead. The
        /// handler decides what those positions mean.
        /// </summary>
        protected internal void DoCreateNewLevel()
        {
            if (OnCreateNewLevel != null)
            {
                CreateLevel(false, InsertPosition.Below);
            }
        }

        protected internal void DoCreateNewSubLevel()
        {
            if (OnCreateNewLevel != null)
            {
                CreateLevel(false, InsertPosition.AsChild);
            }
        }

        private void simpleButton_Copy_Click(object sender, EventArgs e)
        {
            DoCopy();
        }

        private void barButtonItem_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCopy();
        }

        /// <summary>
        /// Copy always passes Below, but CreateLevel does not put the position into
        /// CreateLevelEventArgs, so copy handlers never see it.
        /// </summary>
        protected internal void DoCopy()
        {
            if (OnCopyLevel != null)
            {
                CreateLevel(true, InsertPosition.Below);
            }
        }

        /// <summary>
        /// Closing the editor commits any pending cell edit before the focused node is validated.
        /// An invalid node stops the action before any event is raised.
        /// </summary>
        protected virtual void CreateLevel(bool isCopyAction, InsertPosition insertPosition)
        {
            var node = GetFocusedTreeListNode();
            DbTreeList.CloseEditor();
            if (!ForceValidateFocusedNode(node))
            {
                return;
            }

            // The focused record becomes the parent passed to the handler; the as-cast gives null
            // when the record is not an IType.
            var parent = DbTreeList.GetDataRecordByNode(node) as IType;

            IFentavexBase newLevel;
            bool setInEditMode;
            string requiredColumnFieldName;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Sorting and repainting are suspended while the handler changes data. The saved
                // node properties let the expanded/collapsed layout come back after the refresh.
                DbTreeList.BeginSort();
                DbTreeList.BeginUpdate();

                fTreeListHelper.SetTreeListHelperSaveStateType(DbTreeList, TreeListSaveStateType.NodeProperties);
                fTreeListHelper.SaveState();

                if (isCopyAction)
                {
                    CreateLevelEventArgs e = new CreateLevelEventArgs(parent);
                    if (e.Target == null)
                    {
                        // Returning here still runs the finally block, so sorting and updating are
                        // resumed even though no handler was called.
                        return;
                    }
                    // The progress form appears only for copies, but both exit paths below close
                    // it.
                    DialogProgress.ShowForm(WaitAction.Copy);
                    OnCopyLevel?.Invoke(this, e);
                    // A handler that leaves NewLevel unset, or sets something that is not an
                    // IFentavexBase, counts as nothing created.
                    newLevel = e.NewLevel as IFentavexBase;
                    setInEditMode = e.SetInEditMode;
                    requiredColumnFieldName = e.RequiredColumnFieldName;
                }
                else
                {
                    CreateNewLevelEventArgs e = new CreateNewLevelEventArgs(parent, insertPosition);
                    OnCreateNewLevel?.Invoke(this, e);
                    // As with copies, a NewLevel that is null or not an IFentavexBase counts as
                    // nothing created.
                    newLevel = e.NewLevel as IFentavexBase;
                    setInEditMode = e.SetInEditMode;
                    requiredColumnFieldName = e.RequiredColumnFieldName;
                }
            }
            finally
            {
                DbTreeList.EndUpdate();
                DbTreeList.EndSort();
            }

            // When nothing was created, the tree is not refreshed. The cursor, progress form and
            // helper locks are reset the same way as on the success path.
            if (newLevel == null)
            {
                Cursor.Current = Cursors.Default;
                DialogProgress.CloseForm();
                fTreeListHelper.ClearTreeListLocks();
                return;
            }

            // Reloads the data so that the new record has a node before GetNodeToFocus searches
            // for it under the parent.
            DbTreeList.RefreshDataSource();

            TreeListNode nodeToFocus;
            try
            {
                DbTreeList.BeginSort();
                DbTreeList.BeginUpdate();
                // If the parent is not an IFentavexBase it is passed as null. LoadState restores
                // the saved layout and focuses the node returned here.
                nodeToFocus = GetNodeToFocus(parent as IFentavexBase, new List<IFentavexBase>() { newLevel });
                fTreeListHelper.LoadState(nodeToFocus);
            }
            finally
            {
                DbTreeList.EndSort();
                DbTreeList.EndUpdate();
                Cursor.Current = Cursors.Default;
                DialogProgress.CloseForm();
                fTreeListHelper.ClearTreeListLocks();
            }

            if (nodeToFocus != null)
            {
                // Runs only when a node was found for the new object, so the newly focused row is
                // validated before the editor opens.
                fFentavexTreeList.ForceValidateFocusedNode(fFentavexTreeList.FocusedNode, false);
            }

            if (setInEditMode)
            {
                // Opens the editor on the column the handler named in RequiredColumnFieldName, or
                // on the first editable column when that name fails HasValue.
                SetEditMode(requiredColumnFieldName.HasValue() ?
                    GetColumnByFieldName(requiredColumnFieldName) : GetFirstEditableColumn());
            }
            else
            {
                DbTreeList.Focus();
            }
        }

        /// <summary>
        /// Index 4 counts into the designer's popupMenu links (new row, new sub-row, copy, delete),
        /// so the custom button goes after Delete and before "Expand all".
        /// </summary>
        protected internal void AddCustomButtonToPopupMenu(BarButtonItem button, bool beginGroup)
        {
            if (ManualPopUpMenu != null)
            {
                ManualPopUpMenu.LinksPersistInfo.Insert(4, new LinkPersistInfo(button, beginGroup));
            }
            else
            {
                popupMenu.LinksPersistInfo.Insert(4, new LinkPersistInfo(button, beginGroup));
            }
        }

        /// <summary>
        /// Exposes the footer and menu controls so that callers in this assembly and subclasses can
        /// change them directly, beyond what Settings covers.
        /// </summary>
        protected internal SimpleButton NewButton => simpleButton_New;

        protected internal BarButtonItem NewRowButton => barButtonItem_ButtonNewRow;

        protected internal BarButtonItem NewSubItemButton => barButtonItem_ButtonNewSubRow;

        protected internal SimpleButton CopyButton => simpleButton_Copy;

        protected internal SimpleButton DeleteButton => simpleButton_Delete;

        #region INewLevelTreeUC Members

        /// <summary>
        /// index counts into layoutControlGroup1.Items, and the new item is placed to the right of
        /// that item. In the designer's AddRange order, for example, index 3 is the Delete item. An
        /// empty group just receives the item.
        /// </summary>
        public void AddLayoutItem(LayoutControlItem layoutControlItem, int index)
        {
            if (layoutControlGroup1.Items.Any())
            {
                layoutControlGroup1.AddItem(layoutControlItem, layoutControlGroup1.Items[index], InsertType.Right);
            }
            else
            {
                layoutControlGroup1.AddItem(layoutControlItem);
            }
        }

        /// <summary>
        /// Keeps the footer button and the context-menu item enabled or disabled together;
        /// SetCopyEnabled does the same for Copy.
        /// </summary>
        internal void SetDeleteEnabled(bool enabled)
        {
            DeleteButton.Enabled = enabled;
            barButtonItem_Delete.Enabled = enabled;
        }

        internal void SetCopyEnabled(bool enabled)
        {
            CopyButton.Enabled = enabled;
            barButtonItem_Copy.Enabled = enabled;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Delete;
        /// <summary>
        /// A drop-down button whose menu is buttonPopupMenu; in Row mode that menu is detached and
        /// a plain Click creates the row.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton simpleButton_New;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Export;
        private DevExpress.XtraEditors.DropDownButton simpleButton_ImportExport;
        private LayoutControlItem layoutControlItemImportExcel;
        private LayoutControlItem layoutControlItemExcel;
        private LayoutControlItem layoutControlItemDropDownNew;
        private LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private BarButtonItem barButtonItem_Delete;
        private BarButtonItem barButtonItem_ExpandAll;
        private BarButtonItem barButtonItem_CollapseAll;
        private BarButtonItem barButtonItem_ExpandNode;
        private BarButtonItem barButtonItem_Select;
        private BarButtonItem barButtonItem_Deselect;
        private BarButtonItem barButtonItem_ExportExcel;
        private BarButtonItem barButtonItem_ImportExportExcel;
        private BarSubItem barButtonItem_New;
        private BarButtonItem barButtonItem_NewRow;
        private BarButtonItem barButtonItem_NewSubRow;
        private PopupMenu buttonPopupMenu;
        /// <summary>
        /// Starts with no links; AddImportExportPossibilities fills it at construction.
        /// </summary>
        private PopupMenu importExportPopupMenu;
        private BarButtonItem barButtonItem_ButtonNewRow;
        private BarButtonItem barButtonItem_ButtonNewSubRow;
        /// <summary>
        /// The tree's context menu, handed to the base class in the constructor.
        /// </summary>
        private PopupMenu popupMenu;
        private BarButtonItem barButtonItem_Copy;
        private SimpleButton simpleButton_Copy;
        private LayoutControlItem layoutControlItemCopy;
        private EmptySpaceItem emptySpaceItem1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            components = new System.ComponentModel.Container();
            buttonPopupMenu = new PopupMenu(components);
            barButtonItem_ButtonNewRow = new BarButtonItem();
            barButtonItem_ButtonNewSubRow = new BarButtonItem();
            barManager = new BarManager(components);
            barDockControl1 = new BarDockControl();
            barDockControl2 = new BarDockControl();
            barDockControl3 = new BarDockControl();
            barDockControl4 = new BarDockControl();
            barButtonItem_New = new BarSubItem();
            barButtonItem_Delete = new BarButtonItem();
            barButtonItem_ExpandAll = new BarButtonItem();
            barButtonItem_CollapseAll = new BarButtonItem();
            barButtonItem_ExpandNode = new BarButtonItem();
            barButtonItem_Select = new BarButtonItem();
            barButtonItem_Deselect = new BarButtonItem();
            barButtonItem_ExportExcel = new BarButtonItem();
            barButtonItem_ImportExportExcel = new BarButtonItem();
            barButtonItem_NewRow = new BarButtonItem();
            barButtonItem_NewSubRow = new BarButtonItem();
            barButtonItem_Copy = new BarButtonItem();
            importExportPopupMenu = new PopupMenu(components);
            panelControl1 = new PanelControl();
            layoutControl1 = new LayoutControl();
            simpleButton_Copy = new SimpleButton();
            simpleButton_Export = new SimpleButton();
            simpleButton_Delete = new SimpleButton();
            simpleButton_New = new DropDownButton();
            simpleButton_ImportExport = new DropDownButton();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItemImportExcel = new LayoutControlItem();
            layoutControlItemExcel = new LayoutControlItem();
            layoutControlItemDropDownNew = new LayoutControlItem();
            layoutControlItemDelete = new LayoutControlItem();
            layoutControlItemCopy = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            popupMenu = new PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(fLayoutControl_Footer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fPopupMenuBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buttonPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(importExportPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemImportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDropDownNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu)).BeginInit();
            SuspendLayout();
            // 
            // fLayoutControl_Footer
            // 
            fLayoutControl_Footer.Location = new System.Drawing.Point(0, 540);
            fLayoutControl_Footer.OptionsView.UseDefaultDragAndDropRendering = false;
            fLayoutControl_Footer.Size = new System.Drawing.Size(1303, 27);
            // 
            // buttonPopupMenu
            // 
            buttonPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItem_ButtonNewRow), new LinkPersistInfo(barButtonItem_ButtonNewSubRow) });
            buttonPopupMenu.Manager = barManager;
            buttonPopupMenu.Name = "buttonPopupMenu";
            // 
            // barButtonItem_ButtonNewRow
            // 
            barButtonItem_ButtonNewRow.Caption = "Location";
            barButtonItem_ButtonNewRow.Id = 17;
            barButtonItem_ButtonNewRow.Name = "barButtonItem_ButtonNewRow";
            barButtonItem_ButtonNewRow.ItemClick += barButtonItem_ButtonNewNode_ItemClick;
            // 
            // barButtonItem_ButtonNewSubRow
            // 
            barButtonItem_ButtonNewSubRow.Caption = "Sub location";
            barButtonItem_ButtonNewSubRow.Id = 18;
            barButtonItem_ButtonNewSubRow.Name = "barButtonItem_ButtonNewSubRow";
            barButtonItem_ButtonNewSubRow.ItemClick += barButtonItem_ButtonNewChildNode_ItemClick;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControl1);
            barManager.DockControls.Add(barDockControl2);
            barManager.DockControls.Add(barDockControl3);
            barManager.DockControls.Add(barDockControl4);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {
            barButtonItem_New,
            barButtonItem_Delete,
            barButtonItem_ExpandAll,
            barButtonItem_CollapseAll,
            barButtonItem_ExpandNode,
            barButtonItem_Select,
            barButtonItem_Deselect,
            barButtonItem_ExportExcel,
            barButtonItem_ImportExportExcel,
            barButtonItem_NewRow,
            barButtonItem_NewSubRow,
            barButtonItem_ButtonNewRow,
            barButtonItem_ButtonNewSubRow,
            barButtonItem_Copy,
            barButtonItemFindReferences});
            barManager.MaxItemId = 20;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl1.Location = new System.Drawing.Point(0, 0);
            barDockControl1.Manager = barManager;
            barDockControl1.Size = new System.Drawing.Size(1303, 0);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl2.Location = new System.Drawing.Point(0, 570);
            barDockControl2.Manager = barManager;
            barDockControl2.Size = new System.Drawing.Size(1303, 0);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl3.Location = new System.Drawing.Point(0, 0);
            barDockControl3.Manager = barManager;
            barDockControl3.Size = new System.Drawing.Size(0, 570);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl4.Location = new System.Drawing.Point(1303, 0);
            barDockControl4.Manager = barManager;
            barDockControl4.Size = new System.Drawing.Size(0, 570);
            // 
            // barButtonItem_New
            // 
            barButtonItem_New.Caption = "New";
            barButtonItem_New.Id = 9;
            barButtonItem_New.Name = "barButtonItem_New";
            // 
            // barButtonItem_Delete
            // 
            barButtonItem_Delete.Caption = "Delete";
            barButtonItem_Delete.Id = 1;
            barButtonItem_Delete.Name = "barButtonItem_Delete";
            barButtonItem_Delete.ItemClick += barButtonItem_Delete_ItemClick;
            // 
            // barButtonItem_ExpandAll
            // 
            barButtonItem_ExpandAll.Caption = "Expand all";
            barButtonItem_ExpandAll.Id = 2;
            barButtonItem_ExpandAll.Name = "barButtonItem_ExpandAll";
            barButtonItem_ExpandAll.ItemClick += barButtonItem_ExpandAll_ItemClick;
            // 
            // barButtonItem_CollapseAll
            // 
            barButtonItem_CollapseAll.Caption = "Collapse all";
            barButtonItem_CollapseAll.Id = 3;
            barButtonItem_CollapseAll.Name = "barButtonItem_CollapseAll";
            barButtonItem_CollapseAll.ItemClick += barButtonItem_CollapseAll_ItemClick;
            // 
            // barButtonItem_ExpandNode
            // 
            barButtonItem_ExpandNode.Caption = "Expand node";
            barButtonItem_ExpandNode.Id = 4;
            barButtonItem_ExpandNode.Name = "barButtonItem_ExpandNode";
            barButtonItem_ExpandNode.ItemClick += barButtonItem_ExpandNode_ItemClick;
            // 
            // barButtonItem_Select
            // 
            barButtonItem_Select.Caption = "Select '{0}'";
            barButtonItem_Select.Id = 5;
            barButtonItem_Select.Name = "barButtonItem_Select";
            barButtonItem_Select.ItemClick += barButtonItem_Select_ItemClick;
            // 
            // barButtonItem_Deselect
            // 
            barButtonItem_Deselect.Caption = "Deselect '{0}'";
            barButtonItem_Deselect.Id = 6;
            barButtonItem_Deselect.Name = "barButtonItem_Deselect";
            barButtonItem_Deselect.ItemClick += barButtonItem_Deselect_ItemClick;
            // 
            // barButtonItem_ExportExcel
            // 
            barButtonItem_ExportExcel.Caption = "Export";
            barButtonItem_ExportExcel.Id = 7;
            barButtonItem_ExportExcel.Name = "barButtonItem_ExportExcel";
            barButtonItem_ExportExcel.ItemClick += barButtonItemExportExcel_ItemClick;
            // 
            // barButtonItem_ImportExportExcel
            // 
            barButtonItem_ImportExportExcel.Caption = "Import/Export";
            barButtonItem_ImportExportExcel.Id = 8;
            barButtonItem_ImportExportExcel.Name = "barButtonItem_ImportExportExcel";
            barButtonItem_ImportExportExcel.ItemClick += barButtonItem_ImportExportExcel_ItemClick;
            // 
            // barButtonItem_NewRow
            // 
            barButtonItem_NewRow.Caption = "New {0}";
            barButtonItem_NewRow.Id = 10;
            barButtonItem_NewRow.Name = "barButtonItem_NewRow";
            barButtonItem_NewRow.ItemClick += barButtonItem_NewNode_ItemClick;
            // 
            // barButtonItem_NewSubRow
            // 
            barButtonItem_NewSubRow.Caption = "New sub-{0}";
            barButtonItem_NewSubRow.Id = 11;
            barButtonItem_NewSubRow.Name = "barButtonItem_NewSubRow";
            barButtonItem_NewSubRow.ItemClick += barButtonItem_NewChildNode_ItemClick;
            // 
            // barButtonItem_Copy
            // 
            barButtonItem_Copy.Caption = "Copy";
            barButtonItem_Copy.Id = 19;
            barButtonItem_Copy.Name = "barButtonItem_Copy";
            barButtonItem_Copy.ItemClick += barButtonItem_Copy_ItemClick;
            // 
            // importExportPopupMenu
            // 
            importExportPopupMenu.Manager = barManager;
            importExportPopupMenu.Name = "importExportPopupMenu";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(layoutControl1);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 25);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(1303, 518);
            panelControl1.TabIndex = 22;
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.AutoScroll = false;
            layoutControl1.AutoSize = true;
            layoutControl1.Controls.Add(simpleButton_Copy);
            layoutControl1.Controls.Add(simpleButton_Export);
            layoutControl1.Controls.Add(simpleButton_Delete);
            layoutControl1.Controls.Add(simpleButton_New);
            layoutControl1.Controls.Add(simpleButton_ImportExport);
            layoutControl1.Dock = DockStyle.Bottom;
            layoutControl1.Location = new System.Drawing.Point(0, 490);
            layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1990, 120, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1303, 27);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // simpleButton_Copy
            // 
            simpleButton_Copy.AutoWidthInLayoutControl = true;
            simpleButton_Copy.Location = new System.Drawing.Point(110, 3);
            simpleButton_Copy.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButton_Copy.Name = "simpleButton_Copy";
            simpleButton_Copy.Size = new System.Drawing.Size(94, 22);
            simpleButton_Copy.StyleController = layoutControl1;
            simpleButton_Copy.TabIndex = 9;
            simpleButton_Copy.Text = "&Copy";
            simpleButton_Copy.Click += simpleButton_Copy_Click;
            // 
            // simpleButton_Export
            // 
            simpleButton_Export.AutoWidthInLayoutControl = true;
            simpleButton_Export.Location = new System.Drawing.Point(306, 3);
            simpleButton_Export.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButton_Export.Name = "simpleButton_Export";
            simpleButton_Export.Size = new System.Drawing.Size(94, 22);
            simpleButton_Export.StyleController = layoutControl1;
            simpleButton_Export.TabIndex = 7;
            simpleButton_Export.Text = "&Export Excel";
            simpleButton_Export.Click += simpleButton_Export_Click;
            // 
            // simpleButton_Delete
            // 
            simpleButton_Delete.AutoWidthInLayoutControl = true;
            simpleButton_Delete.Cursor = Cursors.Default;
            simpleButton_Delete.Location = new System.Drawing.Point(208, 3);
            simpleButton_Delete.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButton_Delete.Name = "simpleButton_Delete";
            simpleButton_Delete.Size = new System.Drawing.Size(94, 22);
            simpleButton_Delete.StyleController = layoutControl1;
            simpleButton_Delete.TabIndex = 5;
            simpleButton_Delete.Text = "&Delete";
            simpleButton_Delete.Click += simpleButton_Delete_Click;
            // 
            // simpleButton_New
            // 
            simpleButton_New.AutoWidthInLayoutControl = true;
            simpleButton_New.DropDownArrowStyle = DropDownArrowStyle.Show;
            simpleButton_New.DropDownControl = buttonPopupMenu;
            simpleButton_New.Location = new System.Drawing.Point(12, 3);
            simpleButton_New.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButton_New.Name = "simpleButton_New";
            simpleButton_New.Size = new System.Drawing.Size(94, 22);
            simpleButton_New.StyleController = layoutControl1;
            simpleButton_New.TabIndex = 4;
            simpleButton_New.Text = "&New";
            // 
            // simpleButton_ImportExport
            // 
            simpleButton_ImportExport.AutoWidthInLayoutControl = true;
            simpleButton_ImportExport.DropDownArrowStyle = DropDownArrowStyle.Show;
            simpleButton_ImportExport.DropDownControl = importExportPopupMenu;
            simpleButton_ImportExport.Location = new System.Drawing.Point(404, 3);
            simpleButton_ImportExport.MinimumSize = new System.Drawing.Size(94, 0);
            simpleButton_ImportExport.Name = "simpleButton_ImportExport";
            simpleButton_ImportExport.Size = new System.Drawing.Size(94, 22);
            simpleButton_ImportExport.StyleController = layoutControl1;
            simpleButton_ImportExport.TabIndex = 8;
            simpleButton_ImportExport.Text = "&Import/Export";
            simpleButton_ImportExport.Click += Button_ImportExport_Click;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItemImportExcel, layoutControlItemExcel, layoutControlItemDropDownNew, layoutControlItemDelete, layoutControlItemCopy, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 1, 0);
            layoutControlGroup1.ShowInCustomizationForm = false;
            layoutControlGroup1.Size = new System.Drawing.Size(1303, 27);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemImportExcel
            // 
            layoutControlItemImportExcel.Control = simpleButton_ImportExport;
            layoutControlItemImportExcel.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            layoutControlItemImportExcel.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItemImportExcel.Location = new System.Drawing.Point(392, 0);
            layoutControlItemImportExcel.Name = "layoutControlItemImportExcel";
            layoutControlItemImportExcel.ShowInCustomizationForm = false;
            layoutControlItemImportExcel.Size = new System.Drawing.Size(98, 26);
            layoutControlItemImportExcel.TextAlignMode = TextAlignModeItem.UseParentOptions;
            layoutControlItemImportExcel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemImportExcel.TextToControlDistance = 0;
            layoutControlItemImportExcel.TextVisible = false;
            layoutControlItemImportExcel.TrimClientAreaToControl = false;
            // 
            // layoutControlItemExcel
            // 
            layoutControlItemExcel.Control = simpleButton_Export;
            layoutControlItemExcel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItemExcel.Location = new System.Drawing.Point(294, 0);
            layoutControlItemExcel.Name = "layoutControlItemExcel";
            layoutControlItemExcel.ShowInCustomizationForm = false;
            layoutControlItemExcel.Size = new System.Drawing.Size(98, 26);
            layoutControlItemExcel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemExcel.TextVisible = false;
            layoutControlItemExcel.TrimClientAreaToControl = false;
            // 
            // layoutControlItemDropDownNew
            // 
            layoutControlItemDropDownNew.Control = simpleButton_New;
            layoutControlItemDropDownNew.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItemDropDownNew.Location = new System.Drawing.Point(0, 0);
            layoutControlItemDropDownNew.Name = "layoutControlItemDropDownNew";
            layoutControlItemDropDownNew.ShowInCustomizationForm = false;
            layoutControlItemDropDownNew.Size = new System.Drawing.Size(98, 26);
            layoutControlItemDropDownNew.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemDropDownNew.TextVisible = false;
            layoutControlItemDropDownNew.TrimClientAreaToControl = false;
            // 
            // layoutControlItemDelete
            // 
            layoutControlItemDelete.Control = simpleButton_Delete;
            layoutControlItemDelete.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItemDelete.Location = new System.Drawing.Point(196, 0);
            layoutControlItemDelete.Name = "layoutControlItemDelete";
            layoutControlItemDelete.ShowInCustomizationForm = false;
            layoutControlItemDelete.Size = new System.Drawing.Size(98, 26);
            layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemDelete.TextVisible = false;
            layoutControlItemDelete.TrimClientAreaToControl = false;
            // 
            // layoutControlItemCopy
            // 
            layoutControlItemCopy.Control = simpleButton_Copy;
            layoutControlItemCopy.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            layoutControlItemCopy.Location = new System.Drawing.Point(98, 0);
            layoutControlItemCopy.Name = "layoutControlItemCopy";
            layoutControlItemDelete.ShowInCustomizationForm = false;
            layoutControlItemCopy.Size = new System.Drawing.Size(98, 26);
            layoutControlItemCopy.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemCopy.TextVisible = false;
            layoutControlItemDelete.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(490, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(803, 26);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // popupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItem_NewRow), new LinkPersistInfo(barButtonItem_NewSubRow), new LinkPersistInfo(barButtonItem_Copy), new LinkPersistInfo(barButtonItem_Delete), new LinkPersistInfo(barButtonItem_ExpandAll, true), new LinkPersistInfo(barButtonItem_CollapseAll), new LinkPersistInfo(barButtonItem_ExpandNode, true), new LinkPersistInfo(barButtonItem_Select, true), new LinkPersistInfo(barButtonItem_Deselect), new LinkPersistInfo(barButtonItem_ImportExportExcel, true), new LinkPersistInfo(barButtonItem_ExportExcel) });
            popupMenu.Manager = barManager;
            popupMenu.Name = "popupMenu";
            // 
            // NewLevelTreeUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(panelControl1);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Name = "NewLevelTreeUC";
            Size = new System.Drawing.Size(1303, 570);
            Load += DBTreeListUC_Load;
            Controls.SetChildIndex(barDockControl1, 0);
            Controls.SetChildIndex(barDockControl2, 0);
            Controls.SetChildIndex(barDockControl4, 0);
            Controls.SetChildIndex(barDockControl3, 0);
            Controls.SetChildIndex(fLayoutControl_Footer, 0);
            Controls.SetChildIndex(panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(fLayoutControl_Footer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fPopupMenuBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buttonPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(importExportPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemImportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDropDownNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion

        #region IBaseColumnUC Members

        /// <summary>
        /// These explicit interface members pass straight through to the control's own properties,
        /// so the interfaces see the same Name, Tag and Enabled values.
        /// </summary>
        string IBaseUC.Name
        {
            get => Name;
            set => Name = value;
        }

        object IBaseUC.Tag
        {
            get => Tag;
            set => Tag = value;
        }

        bool IBaseUC.Enabled
        {
            get => Enabled;
            set => Enabled = value;
        }

        bool IContextMenuUC.ContainsFocus => ContainsFocus;

        #endregion
    }
}
