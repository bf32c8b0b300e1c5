/*
 * Wraps a DevExpress tree list so that derived controls can show an ITreeViewCollection with
 * generated columns, node images, a footer of buttons and a context menu. Configure,
 * ChangeDataSource and Reload bind the collection, and each DataSourceChanged rehooks that
 * collection's before and after cell-value events, which ask the delete question, show the
 * progress form and save. Cells open only in edit mode, which F2 or a double click enter and
 * Escape, Leave or a click on empty space end. Leaving an edited node validates its columns and
 * then saves. Deleting runs through UnlinkTreeObjects after a confirmation, and drag and drop asks
 * OnAcceptSources or OnAcceptFolderSources before linking through OnLinkSources. Column layout and
 * node state are stored as two layout settings, and the node state is applied once the tree first
 * has nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList.Localization;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.Treelist;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Utils.Exceptions;
using ResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    /// <summary>
    /// Derived tree controls build on this class. EditableBaseUC supplies DoSaveAll, ReloadDataDb,
    /// GetExportFileName, IsLoaded and the layout-setting plumbing, and this class overrides the
    /// modification, save, layout and delegate hooks of that base.
    /// </summary>
    public class BaseDBTreeListUC : EditableBaseUC, IBaseDBTreeListUC
    {
        private bool fShowImportExportButton;
        /// <summary>
        /// Set by the F2 path, which SetEditMode and double click also use, and cleared by Escape,
        /// Leave, a refused editor activation and a left click on empty space. While it is false,
        /// treeListBase_ShowingEditor cancels every editor, and while it is true the focused cell
        /// is painted in the edit-mode color.
        /// </summary>
        private bool fEditMode;
        /// <summary>
        /// Backing value for AllowSelectDeselect; the setter also enables or disables the two popup
        /// items.
        /// </summary>
        private bool fAllowSelectDeselect;
        /// <summary>
        /// True while TreeListBase_InvalidNodeException is reporting an error and refocusing the
        /// node, so an exception raised again by that refocus returns at once instead of reporting
        /// twice.
        /// </summary>
        private bool fInvalidNodeLock;
        /// <summary>
        /// Becomes true once a stored column layout is applied or the columns are best-fitted, so
        /// RestoreLayoutSettingsWhenFirstShown best-fits only once and never over a restored
        /// layout.
        /// </summary>
        private bool fLayoutSettingsRestored;
        /// <summary>
        /// Marks that the first-show node-state step has run, so later loads and rebinds do not
        /// apply the stored tree state again or refocus the first node.
        /// </summary>
        private bool fLayoutSettingTreeStateRestored;
        /// <summary>
        /// Tree-state setting that arrived while the tree had no nodes; it is held here until
        /// RestoreLayoutSettingsWhenFirstShown applies it and then clears it.
        /// </summary>
        private LayoutSetting fLayoutSettingTreeState;
        /// <summary>
        /// Created lazily by the TreeListHelper property. The helper keeps the state between
        /// SaveState and LoadState, so every save and load pair in this class goes through this one
        /// instance.
        /// </summary>
        private ITreeListHelper fTreeListHelper;
        /// <summary>
        /// The collection whose cell-value events are currently hooked, kept so that the next
        /// DataSourceChanged can unhook exactly those handlers.
        /// </summary>
        private ITreeViewCollection fHookedTreeCollection;
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItemDelete;
        protected internal DevExpress.XtraBars.BarManager fBarManagerBaseDBTreeList;
        private BarButtonItem barButtonItemExpandAll;
        private BarButtonItem barButtonItemCollapseAll;
        private BarButtonItem barButtonExpandNode;
        private DevExpress.XtraEditors.SimpleButton btnImportExport;
        /// <summary>
        /// The tree itself; derived classes use it directly or through DbTreeList.
        /// </summary>
        protected FentavexTreeList fFentavexTreeList;
        private BarButtonItem barButtonItemSelect;
        private BarButtonItem barButtonItemDeselect;
        protected LayoutControlGroup layoutControlGroup_Footer;
        private LayoutControlItem btnItemDelete;
        protected LayoutControlItem btnItemExportExcel;
        private LayoutControlItem btnItemImportExport;
        /// <summary>
        /// Footer that holds the delete, export and import buttons; AddButton appends to it and
        /// ShowPanelButton hides it as a whole.
        /// </summary>
        protected internal LayoutControl fLayoutControl_Footer;
        private LayoutControl layoutControl_Header;
        private LayoutControlGroup layoutControlGroup_Header;
        private EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Default node context menu; ManualPopUpMenu replaces it both in PopupMenu and when the
        /// menu is shown on a node.
        /// </summary>
        protected internal PopupMenu fPopupMenuBaseDBTreeList;
        /// <summary>
        /// Each BeforePopup makes this item visible only while OnFindReferences has a handler and
        /// enables it only when a node is selected; a click raises OnFindReferences for the focused
        /// record.
        /// </summary>
        public BarButtonItem barButtonItemFindReferences;
        private bool fAllowDeleting = true; // the trees that may not delete say so (AllowDeleting = false)
        private bool fShowExportExcelButton;
        private bool fShowPanelButton = true; // the footer shows until a tree hides it (ShowPanelButton = false)

        /// <summary>
        /// Builds the designer's controls (the tree, the footer buttons, the context menu) that the derived trees use, and
        /// the controller of the tree, and hooks the tree's events.
        /// </summary>
        public BaseDBTreeListUC()
        {
            // Created here, since the field is readonly and so can only be assigned in a
            // constructor or its initializer.
            fChangedColumnList = new List<TreeListColumn>();
            InitializeComponent();
            TreeController = new TreeController(this);
            // Must follow InitializeComponent, because it attaches handlers to fFentavexTreeList,
            // which InitializeComponent creates; it runs once, so each of those handlers is
            // attached once.
            SetEvents();
        }

        // Store the column fields of change cell values to give them to validation functions and to remove the error messages from the columns after a successful validation
        private readonly List<TreeListColumn> fChangedColumnList;
        private string fDeleteButtonText = ResourceHelper.GetString("Caption_Delete"); // as the grids name their delete

        /// <summary>
        /// Every state save and load in this class goes through this property, so a state saved by
        /// one method is the one a later LoadState reads back.
        /// </summary>
        private ITreeListHelper TreeListHelper => fTreeListHelper ?? (fTreeListHelper = new TreeListHelper());

        #region Events

        /// <summary>
        /// Triggers if a records will be grayed out
        /// </summary>
        public event GrayOutTreeListItemEventHandler<IType> GrayOutRecord;
        /// <summary>
        /// Triggers if the selected record will be deleted.
        /// </summary>
        public event UnLinkTreeObjectEventHandler UnlinkTreeObjects;
        /// <summary>
        /// Triggers before delete a record.
        /// </summary>
        public event CheckUnlinkPermittedEventHandler CheckUnlinkPermitted;
        /// <summary>
        /// Triggers if the the focused node is changed
        /// </summary>
        public event BeforeFocusedNodeChangedEventHandler BeforeFocusedNodeChanged;
        /// <summary>
        /// Triggers if the the focused node is changed
        /// </summary>
        public event FocusedNodeChanged TreeListFocusedNodeChanged;
        /// <summary>
        /// Triggers before a cell is active for edit.
        /// </summary>
        public event CustomNodeCellEdit CustomNodeCellEditor;
        /// <summary>
        /// Triggers if a drag and drop process is activated
        /// </summary>
        public event LinkSources OnLinkSources;
        /// <summary>
        /// Triggers if the drag and drop process will be validated
        /// </summary>
        public event AcceptSources OnAcceptSources;
        /// <summary>
        /// Triggers if the drag and drop process to a folder will be validated
        /// </summary>
        public event AcceptFolderSources OnAcceptFolderSources;
        /// <summary>
        /// Triggers before a value will be changed.
        /// </summary>
        public event BeforeTreeSetCellValueEventHandler OnBeforeTreeSetCellValue;
        /// <summary>
        /// Triggers after a value was changed
        /// </summary>
        public event AfterTreeSetCellValueEventHandler OnAfterTreeSetCellValue;
        /// <summary>
        /// Triggers before an editor show up.
        /// </summary>
        public event BeforeShowingTreeEditorEventHandler BeforeShowingTreeEditor;
        /// <summary>
        /// Triggers custom delete function.
        /// This function will be called instead of the generic delete process.
        /// </summary>
        public event EventHandler CustomDeleteNodes;
        /// <summary>
        /// Triggers if the nodes was reordered.
        /// </summary>
        public event EventHandler AfterReorderTreeListNodes;

        /// <summary>
        /// Provides you with the opportunity to specify which nodes are to be visible and which - to be hidden.
        /// </summary>
        public event CustomRowFilterEventHandler CustomRowFilter;
        /// <summary>
        /// Allows you to specify the height of the node during its display.
        /// </summary>
        public new event CalcNodeHeightEventHandler CalcNodeHeight;
        /// <summary>
        /// Provides you with the ability to draw the content of the node cell in a unique manner.
        /// </summary>
        public event CustomDrawNodeCell DrawNodeCell;
        /// <summary>
        /// Triggers events before the selected nodes are deleted.
        /// </summary>
        public event ItemsEventHandler<IType> BeforeNodesDeleted;
        /// <summary>
        /// Triggers events after the selected nodes are deleted.
        /// </summary>
        public event ItemsEventHandler<IType> AfterNodesDeleted;
        /// <summary>
        /// Triggers when the editor of a node cell is activated.
        /// </summary>
        public event NodeEditorActive OnNodeCellEditorActive;
        /// <summary>
        /// Trigger events an unbound image has to be set.
        /// </summary>
        public event UnboundImageEventHandler OnGetUnboundImage;
        /// <summary>
        /// Triggers event on import from old db
        /// </summary>
        public event EventHandler OnImportOld;

        /// <summary>
        /// Raised after a node passed TreeListBase_ValidateNode and was saved, with the node and
        /// the columns changed since the last validation or Escape.
        /// </summary>
        public event OnValidTreeListNodeEventHandler OnValidTreeListNode;
        /// <summary>
        /// Raised on Escape after all pending business changes were cancelled and the editor
        /// hidden.
        /// </summary>
        internal event OnCancelTreeListNodeChangesEventHandler OnCancelTreeListNodeChanges;
        /// <summary>
        /// Relays the tree's ColumnFilterChanged with the tree as sender.
        /// </summary>
        internal event ColumnFilterChanged OnColumnFilterChanged;
        /// <summary>
        /// Raised by the Find references popup item with the focused record.
        /// </summary>
        internal event FindAllReferencesEventHandler OnFindReferences;
        /// <summary>
        /// Asked by SetDefaultSorting for column sort orders or for a replacement collection;
        /// without a handler, sequence sorting is used when GridHelper allows it.
        /// </summary>
        internal event SortingEventHandler OnGetDefaultSorting;
        /// <summary>
        /// When handled, a double click on a data area passes the focused row here instead of
        /// entering edit mode.
        /// </summary>
        internal event DoubleClickRecordEventHandler DoubleClickRecord;
        /// <summary>
        /// Raised with true by DoSelect and false by DoDeselect; without a handler both commands do
        /// nothing and their popup items are hidden.
        /// </summary>
        internal event SelectionStatusChanged OnSelectionStatusChange;

        #endregion
        #region Properties

        /// <summary>
        /// ManualPopUpMenu wins over the designer menu, the same rule ShowNodePopUpMenu applies.
        /// </summary>
        public DevExpress.XtraBars.PopupMenu PopupMenu => ManualPopUpMenu ?? fPopupMenuBaseDBTreeList;

        /// <summary>
        /// Hands out the method itself, so each call reads the selection at that moment; it returns
        /// every selected node's record, since a null record fails the object type test.
        /// </summary>
        public Func<IEnumerable<object>> QueryCommandParameter => GetSelectedItems<object>;

        /// <summary>
        /// Hooks the tree events that the designer does not wire; the data-source and load handlers
        /// here drive the first-show restore.
        /// </summary>
        void SetEvents()
        {
            fFentavexTreeList.CalcNodeHeight += TreeListBase_CalcNodeHeight;
            fFentavexTreeList.CellValueChanged += TreeListBase_CellValueChanged;
            fFentavexTreeList.ValidateNode += TreeListBase_ValidateNode;
            fFentavexTreeList.DataSourceChanged += TreeListBase_DataSourceChanged;
            fFentavexTreeList.Load += TreeListBase_Loaded;
            fFentavexTreeList.ColumnFilterChanged += FentavexTreeList_ColumnFilterChanged;
            fFentavexTreeList.CustomRowFilter += FentavexTreeList_CustomRowFilter;
        }

        void FentavexTreeList_ColumnFilterChanged(object sender, EventArgs e)
        {
            OnColumnFilterChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The first Load can apply the stored layout and state, but only once nodes exist.
        /// </summary>
        void TreeListBase_Loaded(object sender, EventArgs e)
        {
            RestoreLayoutSettingsWhenFirstShown();
        }

        private void FentavexTreeList_CustomRowFilter(object sender, CustomRowFilterEventArgs e)
        {
            CustomRowFilter?.Invoke(sender, e);
        }

        /// <summary>
        /// Runs on every rebind, including the clear to null in Configure, ChangeDataSource, Reload
        /// and RemoveDelegates.
        /// </summary>
        private void TreeListBase_DataSourceChanged(object sender, EventArgs e)
        {
            // The collection hooked before is unhooked first, so a rebind leaves one pair of handlers.
            if (fHookedTreeCollection != null)
            {
                fHookedTreeCollection.OnBeforeTreeSetCellValue -= TreeViewCollection_OnBeforeTreeSetCellValue;
                fHookedTreeCollection.OnAfterTreeSetCellValue -= TreeViewCollection_OnAfterTreeSetCellValue;
            }
            fHookedTreeCollection = null;
            // Only an ITreeViewCollection source is hooked; any other source leaves
            // fHookedTreeCollection null.
            if (sender is TreeList treeList && treeList.DataSource is ITreeViewCollection treeViewCollection)
            {
                treeViewCollection.OnBeforeTreeSetCellValue += TreeViewCollection_OnBeforeTreeSetCellValue;
                treeViewCollection.OnAfterTreeSetCellValue += TreeViewCollection_OnAfterTreeSetCellValue;
                fHookedTreeCollection = treeViewCollection;
            }
            // A rebind may be the first moment the tree has nodes, so the deferred first-show
            // restore is retried here.
            RestoreLayoutSettingsWhenFirstShown();
        }

        /// <summary>
        /// Subscribers see the change first; then, when the args ask for the delete question and a
        /// value is being cleared (old not null, new null), any answer other than OK cancels the
        /// change.
        /// </summary>
        private void TreeViewCollection_OnBeforeTreeSetCellValue(object sender, BeforeTreeSetCellValueEventArgs e)
        {
            OnBeforeTreeSetCellValue?.Invoke(this, e);
            if (e.ShowDeleteQuestion && e.OldValue != null && e.NewValue == null 
                && FormDialog.ShowWarningCancelableDialog(ResourceHelper.GetString("Delete_1_Item")) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            // Brings the parent form back to the front after the question dialog before the
            // progress form opens over it.
            if (e.ShowDeleteQuestion && ParentForm != null && !ParentForm.Focused)
            {
                ParentForm.Focus();
            }
            // The wait cursor and progress form opened here are closed by the after handler when
            // the args' ShowProgressForm is set.
            Cursor.Current = Cursors.WaitCursor;
            DialogProgress.ShowForm(ParentForm, WaitAction.Loading);
        }
        /// <summary>
        /// Runs after the collection changed a value. A change that went through the delete
        /// question is saved at once, and edit mode is re-entered on the focused column when it was
        /// on.
        /// </summary>
        private void TreeViewCollection_OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
        {
            OnAfterTreeSetCellValue?.Invoke(this, e);
            if (e.DeleteQuestionShown)
            {
                Save();
            }
            if (e.ShowProgressForm)
            {
                DialogProgress.CloseForm();
                Cursor.Current = Cursors.Default;
            }
            if (fEditMode)
            {
                SetEditMode(DbTreeList.FocusedColumn);
            }
        }
        private void TreeListBase_CalcNodeHeight(object sender, CalcNodeHeightEventArgs e)
        {
            // Rows are the default font height plus 4 pixels, so a 13-pixel font gives 17-pixel
            // rows; CalcNodeHeight subscribers run afterwards and may override it. The designer
            // turns AutoNodeHeight off, so this height is used.
            e.NodeHeight = AppearanceObject.DefaultFont.Height + 4;
            CalcNodeHeight?.Invoke(sender, e);
        }

        IFentavexTreeList IBaseDBTreeListUC.DbTreeList => DbTreeList;
        public FentavexTreeList DbTreeList => fFentavexTreeList;

        ITreeController IBaseDBTreeListUC.TreeController => TreeController;
        /// <summary>
        /// Created in the constructor with this control and disposed and cleared in Dispose.
        /// </summary>
        internal TreeController TreeController { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether nodes can be deleted dragged in the tree.
        /// </summary>
        /// <value>
        /// <c>true</c> if nodes can be deleted; otherwise, <c>false</c>.
        /// </value>
        public bool AllowDeleting
        {
            get
            {
                return fAllowDeleting;
            }
            set
            {
                if (value == fAllowDeleting) return;

                fAllowDeleting = value;
                SetDeleteButton(fAllowDeleting);
            }
        }
        /// <summary>
        /// The drag drop mode; a tree takes drops (Both) unless told otherwise, as the trees that handle
        /// OnAcceptSources and OnLinkSources set no mode.
        /// </summary>
        public DragDropMode DragDropMode { get; set; } = DragDropMode.Both;
        /// <summary>
        /// Only top nodes are dragable
        /// </summary>
        public bool DragDropTopNodesOnly { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether nodes can be selected dragged in the tree.
        /// </summary>
        /// <value>
        /// <c>true</c> if nodes can be selected; otherwise, <c>false</c>.
        /// </value>
        public bool AllowMultiSelect
        {
            get
            {
                return fFentavexTreeList.OptionsSelection.MultiSelect;
            }
            set
            {
                fFentavexTreeList.OptionsSelection.MultiSelect = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the generic Export button will be visible
        /// </summary>
        public bool ShowExportExcelButton
        {
            get { return fShowExportExcelButton; }
            set
            {
                if (value == fShowExportExcelButton) return;
                fShowExportExcelButton = value;
                SetExportExcelButton(fShowExportExcelButton);
            }
        }

        /// <summary>
        /// Unlike the other footer switches, this applies on every set, even when the value is
        /// unchanged.
        /// </summary>
        public bool ShowImportExportButton
        {
            get { return fShowImportExportButton; }
            set
            {
                fShowImportExportButton = value;
                SetImportExportButton(fShowImportExportButton);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the generic Panel under the treelist will be visible
        /// </summary>
        public bool ShowPanelButton
        {
            get { return fShowPanelButton; }
            set
            {
                if (value == fShowPanelButton) return;
                fShowPanelButton = value;
                SetButtonPanel(fShowPanelButton);
            }
        }

        /// <summary>
        /// Renames both the footer button and the popup item. The text also appears in the delete
        /// confirmation, and equality with the Caption_Remove resource picks the Removing progress
        /// text.
        /// </summary>
        public string DeleteButtonText
        {
            get
            {
                return fDeleteButtonText;
            }
            set
            {
                if (value == fDeleteButtonText) return;
                fDeleteButtonText = value;
                RenameDeleteButtonText();
            }
        }

        /// <summary>
        /// Set by other client code to replace the default node menu; BeforePopup logic is attached
        /// only to the default menu, so it does not run for this one.
        /// </summary>
        internal PopupMenu ManualPopUpMenu { get; set; }

        /// <summary>
        /// When true and the control is loaded, the newly focused node is refreshed before
        /// TreeListFocusedNodeChanged is raised.
        /// </summary>
        public bool RefreshNodeWhenFocused { get; set; }

        #endregion
        #region Public functions

        /// <summary>
        /// Configures the UserControl.
        /// </summary>
        /// <param name="treeCollection">The business objects.</param>
        /// <param name="displayFields">The list of treelist columns which will be added.</param>
        /// <param name="images">The list of nodeimages which may shown as node image.</param>
        public void Configure(ITreeViewCollection treeCollection, List<GridField> displayFields, List<KeyValuePair<string, Image>> images)
        {
            try
            {
                // Unbound load is ended in the finally block, so the tree leaves the load state
                // even when column creation or image setup throws.
                fFentavexTreeList.BeginUnboundLoad();
                fFentavexTreeList.Nodes.Clear();
                // Clearing first makes the tree rebind even when the same collection is passed
                // again, and each DataSourceChanged unhooks the old cell-value events before
                // hooking the new ones.
                fFentavexTreeList.DataSource = null;
                fFentavexTreeList.DataSource = treeCollection;

                // Create the columns to add the business object properties to the treelist.
                TreeController.CreateColumns(displayFields);

                //Allows a lot of time for inspection.
                fFentavexTreeList.ToolTipController = new ToolTipController();
                fFentavexTreeList.ToolTipController.SetToolTipDuration(15);

                // Replaces all node images, including any unbound images cached by
                // TreeListBase_GetSelectImage.
                SetImages(images);

                // DragDropMode is read at this point, so it has to be set before Configure runs.
                SetDragDrop();
            }
            finally
            {
                fFentavexTreeList.EndUnboundLoad();
            }
        }

        /// <summary>
        /// Rebinds like Configure but keeps columns, images and drag-drop wiring and saves no node
        /// state; Reload is the variant that keeps expansion and focus.
        /// </summary>
        internal void ChangeDataSource(ITreeViewCollection treeCollection)
        {
            try
            {
                fFentavexTreeList.BeginUnboundLoad();
                fFentavexTreeList.Nodes.Clear();
                fFentavexTreeList.DataSource = null;
                fFentavexTreeList.DataSource = treeCollection;
            }
            finally
            {
                fFentavexTreeList.EndUnboundLoad();
            }
        }

        void IBaseDBTreeListUC.RefreshTree()
        {
            RefreshTree();
        }

        /// <summary>
        /// Redraws the control only; RefreshData reloads values from the data source.
        /// </summary>
        protected void RefreshTree()
        {
            DbTreeList.Refresh();
        }

        public void RefreshData()
        {
            RefreshData(false);
        }

        public void RefreshData(bool saveNodeStates)
        {
            RefreshData(saveNodeStates, null);
        }

        /// <summary>
        /// With saveNodeStates, node properties are saved before RefreshDataSource and loaded after
        /// it, and nodeToFocus (passed by the Escape path) goes to LoadState. Without it, expansion
        /// and focus stay as RefreshDataSource leaves them.
        /// </summary>
        private void RefreshData(bool saveNodeStates, TreeListNode nodeToFocus)
        {
            if (saveNodeStates)
            {
                SaveTreeListState();
            }
            fFentavexTreeList.RefreshDataSource();
            if (saveNodeStates)
            {
                LoadTreeListState(nodeToFocus);
            }
        }

        void IBaseDBTreeListUC.SaveTreeListState()
        {
            SaveTreeListState();
        }

        /// <summary>
        /// Always saves node properties, inside an unbound load. A LoadTreeListState on the same
        /// helper has to follow to use this state.
        /// </summary>
        protected void SaveTreeListState()
        {
            BeginUpdate();
            try
            {
                TreeListHelper.SetTreeListHelperSaveStateType(fFentavexTreeList, TreeListSaveStateType.NodeProperties);
                TreeListHelper.SaveState();
            }
            finally
            {
                EndUpdate();
            }
        }

        void IBaseDBTreeListUC.LoadTreeListState()
        {
            LoadTreeListState(null);
        }
        
        /// <summary>
        /// Reads the state kept by the last SaveState on the shared helper; a null node leaves the
        /// choice of focus to the helper.
        /// </summary>
        protected void LoadTreeListState(TreeListNode nodeToFocus)
        {
            fFentavexTreeList.BeginUpdate();
            try
            {
                TreeListHelper.LoadState(nodeToFocus);
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// State is saved only when a data source exists. It is loaded in the finally block, so it
        /// is restored even when rebinding throws.
        /// </summary>
        /// <summary>Reloads keeping the state by node, as the tree-list helper does by default.</summary>
        public void Reload(ITreeViewCollection treeCollection) => Reload(treeCollection, TreeListSaveStateType.ByNode);

        /// <summary>
        /// The save type is set on the helper before saving and stays there for the LoadState in
        /// the finally block. A disposed control returns before touching the tree.
        /// </summary>
        public void Reload(ITreeViewCollection treeCollection, TreeListSaveStateType treeListSaveType)
        {
            if (IsDisposed)
            {
                return;
            }

            TreeListHelper.SetTreeListHelperSaveStateType(fFentavexTreeList, treeListSaveType);
            try
            {
                if (fFentavexTreeList.DataSource != null)
                {
                    TreeListHelper.SaveState();
                }
                fFentavexTreeList.BeginUpdate();
                fFentavexTreeList.DataSource = null;
                fFentavexTreeList.DataSource = treeCollection;
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
                TreeListHelper.LoadState();
            }
        }

        /// <summary>
        /// Returns null when there are no linked items or the first one is null. It looks below the
        /// target's node first and falls back to that node itself, then walks the top-level nodes.
        /// For example, after two items are dropped on folder F, the node of the second item is
        /// focused if found, else F.
        /// </summary>
        internal TreeListNode GetNodeToFocus(object target, IList<IFentavexBase> linkedItems)
        {
            if (linkedItems?.FirstOrDefault() == null)
            {
                return null;
            }
            try
            {
                fFentavexTreeList.BeginUpdate();
                TreeListNode nodeToFocus = FindNode(target);
                if (nodeToFocus != null)
                {
                    TreeListNode foundNode = SearchNode(nodeToFocus, linkedItems);
                    return foundNode ?? nodeToFocus;
                }
                foreach (TreeListNode node in fFentavexTreeList.Nodes)
                {
                    var foundNode = SearchNode(node, linkedItems);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
            }
            return null;
        }

        public void RefreshSelection()
        {
            RefreshSelection(false);
        }

        public void RefreshSelection(bool includeChildNodes)
        {
            RefreshSelection(includeChildNodes, false);
        }

        public void RefreshSelection(bool includeChildNodes, bool refreshParentNode)
        {
            try
            {
                fFentavexTreeList.BeginUpdate();
                var selectedTreeListNodes = TreeListHelper.GetSelectedTreeListNodes(fFentavexTreeList);
                foreach (TreeListNode node in selectedTreeListNodes)
                {
                    RefreshNode(node, includeChildNodes, refreshParentNode);
                }
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
            }
        }

        private void RefreshNode(TreeListNode node, bool refreshChildren, bool refreshParents)
        {
            if (node == null)
            {
                return;
            }
            fFentavexTreeList.RefreshNode(node);
            if (refreshChildren && node.Expanded && node.HasChildren)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    RefreshNode(node.Nodes[i], true, false);
                }
            }
            if (refreshParents && node.ParentNode != null)
            {
                RefreshNode(node.ParentNode, false, true);
            }
        }

        public void RefreshCell(object nodeObject, string columnFieldName, bool includeChildren = false)
        {
            TreeListNode node = FindNode(nodeObject);
            TreeListColumn column = fFentavexTreeList.Columns.ColumnByFieldName(columnFieldName);
            if (node == null || column == null)
            {
                return;
            }
            if (includeChildren)
            {
                IList<TreeListNode> childNodes = TreeListHelper.GetAllChildNodes(node);
                foreach (TreeListNode childNode in childNodes)
                {
                    fFentavexTreeList.RefreshCell(childNode, column);
                }
            }
            else
            {
                fFentavexTreeList.RefreshCell(node, column);
            }
        }

        public void RefreshNode(object nodeObject, bool includeChildren = false)
        {
            TreeListNode node = FindNode(nodeObject);
            if (node == null)
            {
                return;
            }
            if (includeChildren)
            {
                IList<TreeListNode> childNodes = TreeListHelper.GetAllChildNodes(node);
                foreach (TreeListNode childNode in childNodes)
                {
                    fFentavexTreeList.RefreshNode(childNode);
                }
            }
            else
            {
                fFentavexTreeList.RefreshNode(node);
            }
        }

        public void SetNodeCellData(string columnName, object value)
        {
            TreeListNode node = fFentavexTreeList.FocusedNode;
            node?.SetValue(columnName, value);
        }

        /// <summary>
        /// Looks up the node of the last linked item, expanding this node while looking. A node
        /// that cannot be visible is hidden and skipped. A hit that is this node or its sibling
        /// restores the old expansion; any other hit leaves this node expanded. Without a hit the
        /// children are searched recursively, then the expansion is restored.
        /// </summary>
        private TreeListNode SearchNode<T>(TreeListNode node, IList<T> linkedItems)
        {
            if (node == null)
            {
                return null;
            }
            if (!fFentavexTreeList.CanNodeBeVisible(node))
            {
                node.Visible = false;
                return null;
            }
            bool nodeState = node.Expanded;
            node.Expanded = true;
            TreeListNode foundNode = FindNode(linkedItems.LastOrDefault());
            if (foundNode != null)
            {
                if (foundNode == node || foundNode.ParentNode == node.ParentNode)
                {
                    node.Expanded = nodeState;
                }
                return foundNode;
            }
            foreach (TreeListNode childNode in node.Nodes)
            {
                foundNode = SearchNode(childNode, linkedItems);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }
            node.Expanded = nodeState;
            return null;
        }

        /// <summary>
        /// Resolves an item in a fixed order: a node is returned as is; an IFentavexBase is matched
        /// by global id; a VisitorFolder by name; anything else by reference to the node's record.
        /// Something that is both IFentavexBase and VisitorFolder is therefore matched by global
        /// id.
        /// </summary>
        private TreeListNode FindNode(object item)
        {
            if (item == null)
            {
                return null;
            }
            if (item is TreeListNode treeListNode)
            {
                return treeListNode;
            }
            if (item is IFentavexBase rowData)
            {
                return GetNode(rowData);
            }
            if (item is VisitorFolder visitorFolder)
            {
                return GetNode(visitorFolder);
            }
            return fFentavexTreeList.FindNode(x => x.TreeList.GetDataRecordByNode(x) == item);
        }

        /// <summary>
        /// Matching by global id also finds a node whose record is another instance of the same
        /// business object; the first match in tree order wins.
        /// </summary>
        private TreeListNode GetNode(IFentavexBase rowData)
        {
            if (rowData == null)
            {
                return null;
            }
            return fFentavexTreeList.FindNode(x => fFentavexTreeList.GetDataRecordByNode(x) is IFentavexBase record &&
            record.GetGlobalId() == rowData.GetGlobalId());
        }

        /// <summary>
        /// Matches by folder name only, so of two folders with the same name the first one in tree
        /// order is returned.
        /// </summary>
        private TreeListNode GetNode(VisitorFolder visitorFolder)
        {
            if (visitorFolder == null)
            {
                return null;
            }
            return fFentavexTreeList.FindNode(x => fFentavexTreeList.GetDataRecordByNode(x) is VisitorFolder folder && folder.Name == visitorFolder.Name);
        }

        /// <summary>
        /// The selection is cleared even when items is null. Each item is looked up through
        /// SearchNode from every top-level node, which can expand nodes along the way.
        /// </summary>
        internal void SelectNodes(System.Collections.IList items)
        {
            DbTreeList.Selection.Clear();

            if (items == null)
            {
                return;
            }
            try
            {
                DbTreeList.BeginUpdate();
                foreach (TreeListNode node in DbTreeList.Nodes)
                {
                    foreach (object item in items)
                    {
                        TreeListNode foundNode = SearchNode(node, new List<object> { item });
                        if (foundNode != null)
                        {
                            DbTreeList.Selection.Add(foundNode);
                        }
                    }
                }
            }
            finally
            {
                DbTreeList.EndUpdate();
            }
        }

        public void SetFocusOnFirstNode()
        {
            fFentavexTreeList.SetFocusOnFirstVisibleNode();
        }

        public TreeListNode GetFocusedTreeListNode()
        {
            return fFentavexTreeList.FocusedNode;
        }

        public object GetFocusedTreeListObject()
        {
            return fFentavexTreeList.GetDataRecordByNode(fFentavexTreeList.FocusedNode);
        }

        /// <summary>
        /// Null when no node is focused or its record is not a T.
        /// </summary>
        public T GetFocusedRecord<T>() where T : class, IFentavexBase
        {
            return fFentavexTreeList.GetDataRecordByNode(fFentavexTreeList.FocusedNode) as T;
        }
        public IFentavexBase GetFocusedRecord()
        {
            return fFentavexTreeList.GetDataRecordByNode(fFentavexTreeList.FocusedNode) as IFentavexBase;
        }

        /// <summary>
        /// Generic ExportToExcel event.
        /// </summary>
        public void ExportToExcel()
        {
            // The file name comes from GetExportFileName of the base control.
            GridHelper.ExportToExcel(fFentavexTreeList, GetExportFileName());
        }

        /// <summary>
        /// Maps to the tree's unbound load, not to its BeginUpdate; each call needs a matching
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            this.fFentavexTreeList.BeginUnboundLoad();
        }

        public void EndUpdate()
        {
            this.fFentavexTreeList.EndUnboundLoad();
        }

        public TreeListMultiSelection GetSelectedTreeListNodes()
        {
            return fFentavexTreeList.Selection;
        }

        /// <summary>
        /// Keeps only the records of type T, in node order, so the count can be lower than that of
        /// GetVisibleTreeListNodes.
        /// </summary>
        public List<T> GetVisibleObjects<T>()
        {
            var visibleObjects = new List<T>();
            foreach (object item in GetVisibleTreeListNodes().Select(node => fFentavexTreeList.GetDataRecordByNode(node)))
            {
                if (item is T)
                {
                    var entityID = (T) item;
                    visibleObjects.Add(entityID);
                }
            }
            return visibleObjects;
        }

        /// <summary>
        /// Visible here is the node's own Visible flag, which filtering sets, not whether the row
        /// is scrolled into view.
        /// </summary>
        public List<TreeListNode> GetVisibleTreeListNodes()
        {
            var visibleNodes = new List<TreeListNode>();
            fFentavexTreeList.NodesIterator.DoOperation(node => { if (node.Visible) visibleNodes.Add(node); });
            return visibleNodes;
        }

        /// <summary>
        /// AddItem appends the new item last, so the item at Count - 2 is the former last one. With
        /// the three designer buttons, the fourth item is placed right of the import/export item.
        /// Buttons are at least 94 pixels wide and grow with their text.
        /// </summary>
        public void AddButton(SimpleButton simpleButton)
        {
            fLayoutControl_Footer.BeginUpdate();
            try
            {
                LayoutControlItem newItem = layoutControlGroup_Footer.AddItem();
                newItem.Control = simpleButton;
                newItem.Name = "layoutControlItem" + simpleButton.Name;
                newItem.TextSize = new Size(0, 0);
                newItem.TextVisible = false;
                newItem.TrimClientAreaToControl = false;
                simpleButton.MinimumSize = new Size(94, 0);
                simpleButton.AutoWidthInLayoutControl = true;
                simpleButton.StyleController = fLayoutControl_Footer;
                int itemCounter = this.fLayoutControl_Footer.Root.Items.Count;
                var lastButton = this.fLayoutControl_Footer.Root.Items[itemCounter - 2];
                newItem.Move(lastButton, InsertType.Right);
            }
            finally
            {
                fLayoutControl_Footer.EndUpdate();
            }
        }

        void IBaseDBTreeListUC.DeleteNodes()
        {
            DeleteNodes();
        }

        #endregion
        #region Drag and drop

        /// <summary>
        /// Both and OnlyTarget hook the drop handlers and accept drops; every other mode refuses
        /// drops. The mouse-down handler that ends edit mode is hooked in every mode.
        /// </summary>
        private void SetDragDrop()
        {
            switch (DragDropMode)
            {
                case DragDropMode.Both:
                case DragDropMode.OnlyTarget:
                    fFentavexTreeList.DragDrop += TreeListBase_DragDrop;
                    fFentavexTreeList.DragOver += TreeListBase_DragOver;
                    fFentavexTreeList.AllowDrop = true;
                    break;
                case DragDropMode.OnlySource:
                    fFentavexTreeList.AllowDrop = false;
                    break;
                default:
                    fFentavexTreeList.AllowDrop = false;
                    break;
            }
            fFentavexTreeList.MouseDown += TreeListBase_MouseDown;
        }

        /// <summary>
        /// Sets the cursor effect while something is dragged over the tree. An invalid focused node
        /// refuses the drop. Sources come from the dragged data or, failing that, from this tree's
        /// selection of the matching kind. An accepted drag moves within this tree and copies from
        /// elsewhere.
        /// </summary>
        private void TreeListBase_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Check, if the focused node is valid.
                if (!ValidateFocusedNode())
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                DXDragEventArgs dxdea = fFentavexTreeList.GetDXDragEventArgs(e);
                var targetNode = dxdea.TargetNode;
                IDragObject dragObject = new DragDropHelper(new TreeListHelper()).GetDraggedData(e.Data, DragDropTopNodesOnly);
                // Unrecognised dragged data leaves the effect as the framework set it.
                if (dragObject == null)
                {
                    return;
                }
                var targetItem = fFentavexTreeList.GetDataRecordByNode(targetNode);
                List<ILinked> linkedItems;
                if (dragObject.IsXpoSource)
                {
                    linkedItems = (dragObject.XpoDataSource ?? GetSelectedItems<IFentavexBase>()).ToLinked();
                }
                else
                {
                    linkedItems = (dragObject.DtoDataSource ?? GetSelectedItems<IDtoDataSource>()).ToLinked();
                }
                if (CanItemBeDragged(targetItem as IType, linkedItems, dxdea.DragInsertPosition))
                {
                    if (dragObject.Source == fFentavexTreeList)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
        }


        /// <summary>
        /// Does nothing without OnLinkSources. Sorting is suspended during the link. Whether the
        /// data source is rebuilt afterwards is decided from the tree's state and the drop
        /// position, and the created items get the focus.
        /// </summary>
        private void TreeListBase_DragDrop(object sender, DragEventArgs e)
        {
            if (OnLinkSources == null)
            {
                return;
            }

            TreeListNode nodeToFocus = null;
            fFentavexTreeList.BeginSort();
            try
            {
                // The rules below rebuild when the tree is empty, when the drop lands outside any
                // node, when a top-level node is dropped as a child, or when the target differs
                // from the dragged node. Dragging node 5 as a child of node 8 rebuilds; dropping
                // node 5 before itself does not.
                bool rebuildTree = (fFentavexTreeList.AllNodesCount == 0);
                TreeListHitInfo hitInfo = fFentavexTreeList.CalcHitInfo(fFentavexTreeList.PointToClient(new Point(e.X, e.Y)));
                var targetNode = hitInfo.Node;
                DXDragEventArgs dxdea = fFentavexTreeList.GetDXDragEventArgs(e);
                if (!rebuildTree && dxdea.Node != null)
                {
                    if (targetNode == null)
                    {
                        rebuildTree = true;
                    }
                    else if (targetNode.TreeList == dxdea.Node.TreeList)
                    {
                        if ((DragInsertPosition.AsChild == dxdea.DragInsertPosition))
                        {
                            if (dxdea.Node.ParentNode == null)
                            {
                                rebuildTree = true;
                            }
                            else if (targetNode.Id != dxdea.Node.Id)
                            {
                                rebuildTree = true;
                            }
                        }
                        else if (dxdea.DragInsertPosition != DragInsertPosition.None)
                        {
                            rebuildTree = (targetNode.Id != dxdea.Node.Id);
                        }
                    }
                }
                // Falls back to this tree's own selection when the dragged data carries no
                // business objects.
                IList<IFentavexBase> selectedItems = new DragDropHelper(new TreeListHelper()).GetDraggedData(e.Data, DragDropTopNodesOnly)?.XpoDataSource ?? GetSelectedItems<IFentavexBase>();
                SetDefaultSorting();
                SetFocusedNode(targetNode);
                var targetItem = fFentavexTreeList.GetDataRecordByNode(targetNode);
                var sources = selectedItems.ToLinked().ToList();
                // The expansion is captured before linking and restored afterwards, but only on a
                // top-level node with the same Id, since only the root collection is searched.
                var parentExpanded = targetNode?.Expanded;
                var createdLinkedItems = OnLinkSources?.Invoke(GetOwner(targetItem), sources, dxdea.DragInsertPosition);
                if (parentExpanded != null)
                {
                    var node = fFentavexTreeList.Nodes.FirstOrDefault(n => n.Id == targetNode.Id);
                    if (node != null)
                    {
                        node.Expanded = (bool)parentExpanded;
                    }
                }

                // The progress form opens only after OnLinkSources has returned, and both exits of
                // the try block close it.
                Cursor.Current = Cursors.WaitCursor;
                DialogProgress.ShowForm(ParentForm, WaitAction.Loading);

                // A move that created linked items always rebuilds, even when the position rules
                // above did not ask for it.
                if (!rebuildTree && createdLinkedItems != null && createdLinkedItems.Any())
                {
                    rebuildTree = (e.Effect == DragDropEffects.Move);
                }

                // The scroll position is kept across RefreshDataSource and EndSort so the view
                // does not jump.
                var currentTopIndex = fFentavexTreeList.TopVisibleNodeIndex;
                if (rebuildTree)
                {
                    fFentavexTreeList.RefreshDataSource();
                }
                fFentavexTreeList.EndSort();
                fFentavexTreeList.TopVisibleNodeIndex = currentTopIndex;
                nodeToFocus = GetNodeToFocus(targetItem, createdLinkedItems?.OfType<IFentavexBase>().ToList());
                SetFocusedNode(nodeToFocus);
                if (!rebuildTree)
                {
                    // Without a rebuild, a drop on a LibraryProduct refreshes its parent's node
                    // and that node's expanded children so the new items appear.
                    if (targetItem is LibraryProduct targetRecord)
                    {
                        TreeListNode focusedNode = FindNode(targetRecord.Parent);
                        if (focusedNode != null)
                        {
                            RefreshNode(focusedNode, true, false);
                        }
                    }
                }

                if (e.Effect == DragDropEffects.Move)
                {
                    AfterReorderTreeListNodes?.Invoke(this, EventArgs.Empty);
                }

                DialogProgress.CloseForm();
                Cursor.Current = Cursors.Default;

                e.Effect = DragDropEffects.Move;
            }
            catch (Exception ex)
            {
                fFentavexTreeList.EndSort();
                DialogProgress.CloseForm();
                Cursor.Current = Cursors.Default;
                TmExceptionHandler.ManageException(ex);
            }
            // Runs after the try block, so a node found before a failure is still validated.
            if (nodeToFocus != null)
            {
                fFentavexTreeList.ForceValidateFocusedNode(nodeToFocus, false);
            }
        }

        /// <summary>
        /// A drop on a VisitorFolder links to the folder's parent; any other row is the owner when
        /// it is ILinked and null otherwise.
        /// </summary>
        private static ILinked GetOwner(object targetRow)
        {
            if (!(targetRow is VisitorFolder visitorFolder))
            {
                return targetRow as ILinked;
            }
            return visitorFolder.Parent as ILinked;
        }

        /// <summary>
        /// Gets the selected business objects.
        /// </summary>
        /// <returns></returns>
        public List<IFentavexBase> GetSelectedItems()
        {
            return GetSelectedItems<IFentavexBase>();
        }

        public List<object> GetSelectedObjects()
        {
            return GetSelectedItems(false);
        }

        public List<object> GetSelectedItems(bool onlyTopNodes)
        {
            return GetSelectedItems<object>(onlyTopNodes);
        }

        /// <summary>
        /// Gets the selected business objects.
        /// </summary>
        /// <returns></returns>
        public List<T> GetSelectedItems<T>()
        {
            return GetSelectedItems<T>(false);
        }

        public List<T> GetSelectedItems<T>(bool onlyTopNodes)
        {
            return GetSelectedItems<T>(onlyTopNodes, false);
        }

        /// <summary>
        /// Gets the selected business objects.
        /// </summary>
        /// <returns></returns>
        public List<T> GetSelectedItems<T>(bool onlyTopNodes, bool withoutRecursiveSelection)
        {
            var items = new List<T>();
            foreach (TreeListNode node in fFentavexTreeList.Selection)
            {
                if (withoutRecursiveSelection && node.ParentNode != null && !node.ParentNode.Expanded)
                {
                    continue;
                }
                if (onlyTopNodes && TreeListHelper.IsParentInCollection(fFentavexTreeList.Selection, node.ParentNode))
                {
                    continue;
                }
                object rowItem = fFentavexTreeList.GetDataRecordByNode(node);
                if (rowItem is T)
                {
                    var entityId = (T)rowItem;
                    items.Add(entityId);
                }
            }
            return items;
        }

        /// <summary>
        /// Accepts anything FindNode resolves; an item that is not found passes a null node to the
        /// tree.
        /// </summary>
        internal void SetFocusedNode(object target)
        {
            TreeListNode nodeToFocus = FindNode(target);
            fFentavexTreeList.SetFocusedNode(nodeToFocus);
        }

        /// <summary>
        /// No sources or a null first source refuse the drag. On a folder, OnAcceptFolderSources
        /// decides when it has a handler; otherwise OnAcceptSources is asked with the folder's
        /// parent. Without a matching handler the drag is refused.
        /// </summary>
        private bool CanItemBeDragged(IType target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (sources.FirstOrDefault() == null)
            {
                return false;
            }
            if (target is VisitorFolder folder)
            {
                if (OnAcceptFolderSources != null)
                {
                    return OnAcceptFolderSources(folder, sources, dragInsertPosition);
                }
                return OnAcceptSources != null && OnAcceptSources(folder.Parent as ILinked, sources, dragInsertPosition);
            }
            return OnAcceptSources != null && OnAcceptSources(target as ILinked, sources, dragInsertPosition);
        }

        #endregion
        #region CRUD operations

        /// <summary>
        /// Triggers if a new cell will be focused and fires the BeforeFocusedNodeChanged event.
        /// This event provides the capability to prevent focusing a cell.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void TreeListBase_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (BeforeFocusedNodeChanged != null)
            {
                // A focus change the tree already refused is not offered to subscribers; they can
                // only veto, never allow.
                if (e.CanFocus)
                {
                    IType oldData = fFentavexTreeList.GetDataRecordByNode(e.OldNode) as IType;
                    IType newData = fFentavexTreeList.GetDataRecordByNode(e.Node) as IType;
                    var args = new BeforeFocusedNodeChangedEventArgs(oldData, newData);
                    BeforeFocusedNodeChanged(this, args);
                    e.CanFocus = args.CanFocus;
                }
            }
        }
        /// <summary>
        /// Triggers if a new cell will be focused and fires the TreeListFocusedNodeChanged event.
        /// This event provides the capability to refresh the cell or prevent focusing a cell.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void TreeListBase_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // IsLoaded keeps the refresh out of the focus changes made while the control is still
            // loading.
            if (RefreshNodeWhenFocused && IsLoaded)
            {
                DbTreeList.RefreshNode(e.Node);
            }
            IType focusedNodeRecord = fFentavexTreeList.GetDataRecordByNode(e.Node) as IType;
            TreeListFocusedNodeChanged?.Invoke(sender, focusedNodeRecord);
        }

        /// <summary>
        /// Triggers when setting nodeimage to give user the capability to unset an image
        /// or change this image to an other.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void TreeListBase_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            // -1 shows no image. The key is the node's TypeDisp value, and a preloaded image with
            // that key wins. Otherwise OnGetUnboundImage names a key, cached as "Unbound_" plus
            // that key. For handler key X, the first call fetches X from IImageService and adds
            // it, and later calls find "Unbound_X".
            e.NodeImageIndex = -1;
            var imageKey = e.Node.GetValue("TypeDisp")?.ToString();
            if (imageKey != null && imageCollection.Images.Keys.Contains(imageKey))
            {
                e.NodeImageIndex = imageCollection.Images.Keys.IndexOf(imageKey);
            }
            else if (OnGetUnboundImage != null)
            {
                var eve = new UnboundImageEventArgs(e.Node);
                OnGetUnboundImage(this, eve);
                if (string.IsNullOrEmpty(eve.ImageKey))
                {
                    return;
                }
                string unBoundKey = "Unbound_" + eve.ImageKey;
                if (imageCollection.Images.Keys.Contains(unBoundKey))
                {
                    e.NodeImageIndex = imageCollection.Images.Keys.IndexOf(unBoundKey);
                }
                else
                {
                    var image = ServiceLocator.Get<IImageService>().GetImageByTypeDisplayString(eve.ImageKey);
                    if (image == null)
                    {
                        // A key that IImageService cannot resolve stops drawing with an exception
                        // instead of showing no image.
                        throw new NotSupportedException($"Image with key '{eve.ImageKey}' not yet added to the image helper!");
                    }
                    imageCollection.Images.Add(image, unBoundKey);
                    e.NodeImageIndex = imageCollection.Images.IndexOf(image);
                }
            }
        }

        /// <summary>
        /// Clears first, so unbound images cached by TreeListBase_GetSelectImage are dropped too;
        /// null removes the image list from the tree, which then shows no node images.
        /// </summary>
        internal void SetImages(List<KeyValuePair<string, Image>> images)
        {
            imageCollection.Images.Clear();

            if (images == null)
            {
                fFentavexTreeList.SelectImageList = null;
                return;
            }

            foreach (KeyValuePair<string, Image> image in images)
            {
                imageCollection.Images.Add(image.Value, image.Key);
            }
            fFentavexTreeList.SelectImageList = imageCollection;
        }

        /// <summary>
        /// Handles delete button click.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void SimpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteNodes(sender, e);
        }

        /// <summary>
        /// Derived trees can add conditions here; the base returns the AllowDeleting value.
        /// </summary>
        protected internal virtual bool AllowDeleteNodes()
        {
            return fAllowDeleting;
        }

        /// <summary>
        /// Handles delete event. Distinguishes between custom and generic delete process.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void DeleteNodes(object sender, EventArgs e)
        {
            if (CustomDeleteNodes == null)
            {
                DeleteNodes();
            }
            else
            {
                CustomDeleteNodes(sender, e);
            }
        }

        /// <summary>
        /// Deletes the selected treelist nodes
        /// </summary>
        protected void DeleteNodes()
        {
            if (!AllowDeleteNodes() || UnlinkTreeObjects == null)
            {
                return;
            }

            List<IType> selectedItems = GetSelectedItems<IType>();
            if (!selectedItems.Any())
            {
                return;
            }

            CheckUnlinkPermittedEventArgs unlinkValidation = ValidateRemove(selectedItems);
            if (unlinkValidation.Cancel || !selectedItems.Any())
            {
                return;
            }

            if (FormDialog.ShowWarningCancelableDialog(unlinkValidation.Message) != DialogResult.OK)
            {
                return;
            }

            fFentavexTreeList.BeginSort();
            Cursor.Current = Cursors.WaitCursor;
            DialogProgress.ShowForm(ParentForm, fDeleteButtonText.Equals(ResourceHelper.GetString("Caption_Remove")) ? WaitAction.Removing : WaitAction.Deleting);
            try
            {
                // The node to focus afterwards is taken before unlinking, while the selected nodes
                // still exist.
                IType prevFocusedItem = PreviousVisibleObjectBySelectedNodes();

                try
                {
                    BeforeNodesDeleted?.Invoke(this, new ItemsEventArgs<IType>(selectedItems));

                    // Node properties are saved before unlinking and loaded after the refresh so
                    // that the expansion of the remaining nodes survives.
                    TreeListHelper.SetTreeListHelperSaveStateType(fFentavexTreeList, TreeListSaveStateType.NodeProperties);
                    TreeListHelper.SaveState();
                    UnlinkTreeObjects(selectedItems);
                    fFentavexTreeList.RefreshDataSource();
                }
                finally
                {
                    // Sorting resumes before the state is loaded, whether or not the unlink threw.
                    fFentavexTreeList.EndSort();
                }
                TreeListHelper.LoadState(false);
                FocusTreeOnPreviousNode(prevFocusedItem);
                NodesDeleted(selectedItems);

                DialogProgress.CloseForm();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                DialogProgress.CloseForm();
                Cursor.Current = Cursors.Default;
                TmExceptionHandler.ManageException(e);
            }
        }

        /// <summary>
        /// Derived trees can override this to act after a delete; the base raises AfterNodesDeleted
        /// with the deleted records.
        /// </summary>
        protected virtual void NodesDeleted(List<IType> selectedItems)
        {
            AfterNodesDeleted?.Invoke(this, new ItemsEventArgs<IType>(selectedItems));
        }

        /// <summary>
        /// The walk starts at the last selected node and goes upward past any other selected nodes.
        /// The result is null when no unselected node is above, and FocusTreeOnPreviousNode then
        /// moves to the first node. An empty selection gives null as well.
        /// </summary>
        private IType PreviousVisibleObjectBySelectedNodes()
        {
            // With visible nodes A, B, C and D and a selection made C then D, the walk goes D to C
            // (selected) to B, and B's record is returned if it is an IType.
            var node = fFentavexTreeList.Selection.LastOrDefault();
            do
            {
                node = node?.PrevVisibleNode;
            } while (node != null && fFentavexTreeList.Selection.Contains(node));
            return fFentavexTreeList.GetDataRecordByNode(node) as IType;
        }

        /// <summary>
        /// With a CheckUnlinkPermitted handler, an allowed delete gets the default message when the
        /// handler gave none, and a cancelled one shows the handler's message as a warning. Without
        /// a handler, every item must be IRemovable with an empty ValidateRemove result, otherwise
        /// a FunctionalException is thrown.
        /// </summary>
        private CheckUnlinkPermittedEventArgs ValidateRemove(List<IType> selectedItems)
        {
            var unlinkValidation = new CheckUnlinkPermittedEventArgs(selectedItems);
            if (CheckUnlinkPermitted != null)
            {
                CheckUnlinkPermitted(this, unlinkValidation);
                if (!unlinkValidation.Cancel)
                {
                    if (string.IsNullOrEmpty(unlinkValidation.Message))
                    {
                        unlinkValidation.Message = GetMessage(selectedItems);
                    }
                    return unlinkValidation;
                }
                if (!string.IsNullOrEmpty(unlinkValidation.Message))
                {
                    FormDialog.ShowWarningDialog(unlinkValidation.Message);
                }
                else
                {
                    unlinkValidation.Message = GetMessage(selectedItems);
                }
                return unlinkValidation;
            }

            foreach (IType item in selectedItems)
            {
                if (item is IRemovable removableItem)
                {
                    string validationMessage = removableItem.ValidateRemove();
                    if (!string.IsNullOrEmpty(validationMessage))
                    {
                        throw new FunctionalException(validationMessage);
                    }
                }
                else
                {
                    throw new FunctionalException(ResourceHelper.GetString("Error_DeleteRowNotAllowed", item.TypeDisp));
                }
            }
            unlinkValidation.Message = GetMessage(selectedItems);
            return unlinkValidation;
        }

        /// <summary>
        /// One item uses the singular text; any other count, including zero, uses the plural text
        /// with the count, so three items give Delete_Multiple_Items with the button text and 3.
        /// </summary>
        private string GetMessage(IReadOnlyCollection<IType> selectedItems)
        {
            if (selectedItems.Count != 1)
            {
                return ResourceHelper.GetString("Delete_Multiple_Items", fDeleteButtonText, selectedItems.Count);
            }
            return ResourceHelper.GetString("Delete_One_Item", fDeleteButtonText);
        }

        /// <summary>
        /// Skipped when the tree's AllowSave is false; DoSaveAll of the base control runs inside
        /// the tree's BeginUpdate and EndUpdate.
        /// </summary>
        protected internal void Save()
        {
            if (!fFentavexTreeList.AllowSave)
            {
                return;
            }
            try
            {
                fFentavexTreeList.BeginUpdate();
                DoSaveAll();
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// Handles export button click
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void SimpleButtonExport_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        /// <summary>
        /// Handles deletebuttonR-click.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void BarButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteNodes(sender, e);
        }

        #endregion
        #region selection methods

        /// <summary>
        /// Handles expandbutton clicks.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void BarButtonItemExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExpandAllNodes();
        }

        /// <summary>
        /// Handles expandbutton clicks.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void BarButtonExpandNode_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExpandNode(fFentavexTreeList.FocusedNode);
        }

        /// <summary>
        /// Handles selection from popup menu.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void BarButtonItemSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoSelect();
        }

        /// <summary>
        /// Handles deselection from popup menu.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void BarButtonItemDeselect_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoDeselect();
        }

        /// <summary>
        /// Gets and sets, if the generic Selection and Deselection is allowed.
        /// </summary>
        public bool AllowSelectDeselect
        {
            get
            {
                return fAllowSelectDeselect;
            }
            set
            {
                fAllowSelectDeselect = value;
                barButtonItemSelect.Enabled = fAllowSelectDeselect;
                barButtonItemDeselect.Enabled = fAllowSelectDeselect;
            }
        }

        /// <summary>
        /// Triggers if the Selection of treelist nodes.
        /// </summary>
        public virtual void DoSelect()
        {
            if (OnSelectionStatusChange == null)
            {
                return;
            }
            OnSelectionStatusChange(this, true);
            BusinessServices.Data.CommitAll();
        }

        /// <summary>
        /// Triggers if the Deselection of treelist nodes.
        /// </summary>
        public virtual void DoDeselect()
        {
            if (OnSelectionStatusChange == null)
            {
                return;
            }
            OnSelectionStatusChange(this, false);
            BusinessServices.Data.CommitAll();
        }

        /// <summary>
        /// The wait cursor is reset in the finally block, so a failing ExpandAll still restores the
        /// cursor.
        /// </summary>
        internal void ExpandAllNodes()
        {
            fFentavexTreeList.BeginUpdate();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                fFentavexTreeList.ExpandAll();
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        private void BarButtonItemCollapseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            CollapseAllNodes();
        }

        internal void CollapseAllNodes()
        {
            fFentavexTreeList.BeginUpdate();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                fFentavexTreeList.CollapseAll();
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        internal void ExpandNode()
        {
            ExpandNode(fFentavexTreeList.FocusedNode);
        }

        /// <summary>
        /// Expands the node and all its descendants; null does nothing.
        /// </summary>
        protected void ExpandNode(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }
            fFentavexTreeList.BeginUpdate();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                node.ExpandAll();
            }
            finally
            {
                fFentavexTreeList.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A plain left click, without modifier keys, drops a multi-selection; a click below the
        /// last node validates the focused node, which also closes its editor.
        /// </summary>
        private void TreeListBase_MouseUp(object sender, MouseEventArgs e)
        {
            var info = fFentavexTreeList.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && ModifierKeys == Keys.None)
            {
                if (fFentavexTreeList.Selection.Count > 1)
                {
                    fFentavexTreeList.Selection.Clear();
                }
                if (info.Node == null)
                {
                    ValidateFocusedNode();
                }
            }
        }

        #endregion
        #region KeyDown events

        /// <summary>
        /// Delete with neither Ctrl nor Alt starts a delete; Shift+Delete counts as Delete.
        /// </summary>
        private void TreeListBase_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Control && !e.Alt)
            {
                DeleteNodes(sender, e);
            }
        }

        /// <summary>
        /// Also reached from EditorKeyDown, so these keys act the same while an editor is open.
        /// </summary>
        private void TreeListBase_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    TreeListBase_KeyDown_Tab();
                    break;
                case Keys.F5:
                    TreeListBase_KeyDown_F5();
                    break;
                case Keys.F2:
                    TreeListBase_KeyDown_F2(e);
                    break;
                case Keys.Escape:
                    TreeListBase_KeyDown_Escape(e);
                    break;
            }
        }

        /// <summary>
        /// Only on the last visible column of the last top-level node does Tab close the editor and
        /// move focus to the next control; elsewhere the tree handles Tab.
        /// </summary>
        private void TreeListBase_KeyDown_Tab()
        {
            if (!IsFocusedOnLastCellOfLastNode())
            {
                return;
            }
            fFentavexTreeList.CloseEditor();
            ProcessDialogKey(Keys.Tab);
        }

        /// <summary>
        /// ReloadDataDb is provided by the base control.
        /// </summary>
        private void TreeListBase_KeyDown_F5()
        {
            ReloadDataDb();
        }

        /// <summary>
        /// Setting fEditMode before ShowEditor lets treeListBase_ShowingEditor allow the editor;
        /// Handled keeps the tree from acting on F2 itself.
        /// </summary>
        private void TreeListBase_KeyDown_F2(KeyEventArgs e)
        {
            fEditMode = true;
            fFentavexTreeList.ShowEditor();
            e.Handled = true;
        }

        /// <summary>
        /// Cancels all pending business changes, not only those of this node. The focus target and
        /// whether the focused record is new are read before CancelAll, which may remove that
        /// record. A new record then needs a reload that keeps node state and refocuses the
        /// previous node.
        /// </summary>
        private void TreeListBase_KeyDown_Escape(KeyEventArgs e)
        {
            BeginUpdate();
            IType prevFocusedItem = PreviousVisibleObjectBySelectedNodes();
            var isNewItem = fFentavexTreeList.GetDataRecordByNode(fFentavexTreeList.FocusedNode) is IFentavexBase selectedRecord && selectedRecord.IsNew;
            try
            {
                BusinessServices.Data.CancelAll();
                ClearChangedColumnList();
                fEditMode = false;
                fFentavexTreeList.HideEditor();
                fFentavexTreeList.RefreshCell(fFentavexTreeList.FocusedNode, fFentavexTreeList.FocusedColumn);
                OnCancelTreeListNodeChanges?.Invoke(this, e);
            }
            finally
            {
                EndUpdate();
            }
            if (!isNewItem) return;
            RefreshData(true, FindNode(prevFocusedItem));
            FocusTreeOnPreviousNode(prevFocusedItem);
        }

        /// <summary>
        /// LastNode is the last top-level node; with four visible columns the focused column must
        /// have VisibleIndex 3.
        /// </summary>
        private bool IsFocusedOnLastCellOfLastNode()
        {
            return fFentavexTreeList.FocusedNode == fFentavexTreeList.Nodes.LastNode
                   && fFentavexTreeList.FocusedColumn != null
                   && fFentavexTreeList.FocusedColumn.VisibleIndex == fFentavexTreeList.VisibleColumns.Count - 1;
        }

        /// <summary>
        /// Null moves to the first node, which is what happens when nothing unselected lies above
        /// the deleted or cancelled rows.
        /// </summary>
        private void FocusTreeOnPreviousNode(IType prevFocusedNode)
        {
            if (prevFocusedNode == null)
            {
                fFentavexTreeList.MoveFirst();
                return;
            }
            SetFocusedNode(FindNode(prevFocusedNode));
        }

        protected internal void SetEditMode(TreeListColumn column)
        {
            fFentavexTreeList.FocusedColumn = column;
            SetEditMode();
        }

        /// <summary>
        /// Simulates F2 with a null sender, so programmatic edit mode takes the same path as the
        /// key.
        /// </summary>
        protected internal void SetEditMode()
        {
            TreeListBase_KeyDown(null, new KeyEventArgs(Keys.F2));
        }

        private void TreeListBase_EditorKeyDown(object sender, KeyEventArgs e)
        {
            TreeListBase_KeyDown(sender, e);
        }
        #endregion

        #region Draw Node and edit it


        /// <summary>
        /// Triggers when a node is down drawn.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void TreeListBase_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            object entity = fFentavexTreeList.GetDataRecordByNode(e.Node);
            DrawNodeCell?.Invoke(entity, e);
            if (e.Focused && fEditMode)
            {
                e.Appearance.BackColor = Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ItemEditModeColor;
            }
            HighlightNode(entity as IType, e);
        }

        /// <summary>
        /// Subscribers decide per cell, since the column is passed along with the record.
        /// </summary>
        private void HighlightNode(IType entity, CustomDrawNodeCellEventArgs e)
        {
            if (GrayOutRecord == null)
            {
                return;
            }
            var eve = new GrayOutTreeListItemEventArgs<IType>(entity, e.Column);
            GrayOutRecord(this, eve);
            if (eve.GrayOutItem)
            {
                e.Appearance.ForeColor = Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ProductConfigurationItemNotSelectedColor;
            }
        }

        /// <summary>
        /// Triggers if an editor want to show up.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void treeListBase_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (sender is FentavexTreeList treeList)
            {
                if (treeList.FocusedColumn?.ColumnEdit is RepositoryItemPictureEdit)
                {
                    e.Cancel = true;
                    return;
                }
            }
            e.Cancel = !fEditMode;
        }

        /// <summary>
        /// The handler may swap the repository item first. The read-only decision is made only for
        /// the focused node, so BeforeShowingTreeEditor is not raised for every drawn cell.
        /// </summary>
        private void DoCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            CustomNodeCellEditor?.Invoke(fFentavexTreeList.GetDataRecordByNode(e.Node), e);
            if (!e.Node.Focused)
            {
                return;
            }
            e.RepositoryItem.ReadOnly = IsColumnReadOnly(e.Column, e.Node);
        }

        /// <summary>
        /// The auto filter row editor gets the filter color and buffered change firing and skips
        /// the edit checks. The non-short-circuit &amp; makes both checks run, so both handlers are
        /// raised each time. A refused activation also ends edit mode; a merely read-only column
        /// keeps it.
        /// </summary>
        private void OnActiveEditor(object sender, EventArgs e)
        {
            if (fFentavexTreeList.FocusedNode is TreeListAutoFilterNode)
            {
                fFentavexTreeList.ActiveEditor.BackColor = Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.AutoFilterRowColor;
                fFentavexTreeList.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                return;
            }
            bool isActivatingAllowed = IsActivatingNodeCellEditorAllowed(fFentavexTreeList.FocusedColumn, fFentavexTreeList.FocusedNode);
            if (!IsColumnReadOnly(fFentavexTreeList.FocusedColumn, fFentavexTreeList.FocusedNode) & isActivatingAllowed)
            {
                fFentavexTreeList.ActiveEditor.BackColor = Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ItemEditModeColor;
                fFentavexTreeList.ActiveEditor.ReadOnly = false;
            }
            else
            {
                fFentavexTreeList.ActiveEditor.ReadOnly = true;
                fEditMode = fEditMode && isActivatingAllowed;
            }
        }

        /// <summary>
        /// A handler that sets Handled decides through ReadOnly; otherwise its Cancel decides.
        /// </summary>
        private bool IsActivatingNodeCellEditorAllowed(TreeListColumn column, TreeListNode node)
        {
            var eve = new BeforeShowingTreeEditorEventArgs(node, column);
            OnNodeCellEditorActive?.Invoke(this, eve);
            if (eve.Handled)
            {
                return !eve.ReadOnly;
            }
            return !eve.Cancel;
        }

        /// <summary>
        /// Without a BeforeShowingTreeEditor handler the column option decides. A null node and the
        /// auto filter row count as read-only; a handled event uses the handler's ReadOnly;
        /// anything else falls back to the column option.
        /// </summary>
        private bool IsColumnReadOnly(TreeListColumn column, TreeListNode node)
        {
            if (BeforeShowingTreeEditor == null)
            {
                return column.OptionsColumn.ReadOnly;
            }
            if (node != null && !(node is TreeListAutoFilterNode))
            {
                var eve = new BeforeShowingTreeEditorEventArgs(node, column);
                BeforeShowingTreeEditor(fFentavexTreeList, eve);
                if (eve.Handled)
                {
                    return eve.ReadOnly;
                }
            }
            else
            {
                return true;
            }
            return column.OptionsColumn.ReadOnly;
        }

        /// <summary>
        /// Any button but the right one on empty space or an expand button ends edit mode and
        /// closes the editor; clicks on cells leave it alone.
        /// </summary>
        private void TreeListBase_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right || !(sender is TreeList treeList))
            {
                return;
            }
            var h = treeList.CalcHitInfo(new Point(e.X, e.Y));
            if (h.HitInfoType != HitInfoType.Empty && h.HitInfoType != HitInfoType.Button)
            {
                return;
            }
            fEditMode = false;
            treeList.CloseEditor();
        }

        #endregion
        #region SetControls

        private void SetDeleteButton(bool allowDeleting)
        {
            btnDelete.Visible = allowDeleting;
            this.btnItemDelete.Visibility = allowDeleting ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.barButtonItemDelete.Visibility = allowDeleting ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void RenameDeleteButtonText()
        {
            btnDelete.Text = fDeleteButtonText;
            barButtonItemDelete.Caption = fDeleteButtonText;
        }

        private void SetExportExcelButton(bool visible)
        {
            SetControl(btnExport, btnItemExportExcel, visible);
        }

        private void SetImportExportButton(bool visible)
        {
            SetControl(btnImportExport, btnItemImportExport, visible);
        }

        /// <summary>
        /// Hides both the button and its layout item so the footer closes the gap left by the
        /// button.
        /// </summary>
        private void SetControl(DevExpress.XtraEditors.SimpleButton button, LayoutControlItem buttonItem, bool visible)
        {
            button.Visible = visible;
            buttonItem.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        private void SetButtonPanel(bool visible)
        {
            fLayoutControl_Footer.Visible = visible;
        }
        private void SimpleButtonImportExport_Click(object sender, EventArgs e)
        {
            DoImport(sender, e);
        }
        /// <summary>
        /// Protected so that derived trees can start the import themselves.
        /// </summary>
        protected void DoImport(object sender, EventArgs e)
        {
            OnImportOld?.Invoke(sender, e);
        }

        #endregion

        /// <summary>
        /// The handler may return a new collection, which clears sorting and reloads keeping node
        /// properties. Otherwise its sort map is used, or without a handler the sequence map when
        /// possible. The map applies only if a key matches a column; unknown keys are ignored, so
        /// {Name: Ascending, Missing: Descending} sorts only Name.
        /// </summary>
        internal void SetDefaultSorting()
        {
            Dictionary<string, ColumnSortOrder> columnSortings;
            if (OnGetDefaultSorting != null)
            {
                var eve = new SortingEventArgs(fFentavexTreeList.DataSource);
                OnGetDefaultSorting(this, eve);
                if (eve.CollectionChanged)
                {
                    fFentavexTreeList.ClearSorting();
                    Reload(eve.Collection as TreeViewCollection, TreeListSaveStateType.NodeProperties);
                    return;
                }
                columnSortings = eve.ColumnSortings;
            }
            else
            {
                if (GridHelper.IsSortingPossibleBySequence(fFentavexTreeList))
                {
                    columnSortings = GridHelper.GetSequenceNumberSortingCollection();
                }
                else
                {
                    return;
                }
            }
            if (columnSortings == null || !SortingIsPossible(columnSortings))
            {
                return;
            }
            fFentavexTreeList.ClearSorting();
            foreach (var item in columnSortings)
            {
                foreach (TreeListColumn column in fFentavexTreeList.Columns)
                {
                    if (!item.Key.Equals(column.FieldName))
                    {
                        continue;
                    }
                    switch (item.Value)
                    {
                        case ColumnSortOrder.Ascending:
                            column.SortOrder = SortOrder.Ascending;
                            break;
                        case ColumnSortOrder.Descending:
                            column.SortOrder = SortOrder.Descending;
                            break;
                        case ColumnSortOrder.None:
                            column.SortOrder = SortOrder.None;
                            break;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// True when at least one key names an existing column.
        /// </summary>
        private bool SortingIsPossible(Dictionary<string, ColumnSortOrder> columnSortOrders)
        {
            return columnSortOrders != null
                && columnSortOrders.Any(columnSort => fFentavexTreeList.Columns.ColumnByFieldName(columnSort.Key) != null);
        }

        /// <summary>
        /// Runs before each show of the default menu, so item visibility follows the current
        /// handlers and selection.
        /// </summary>
        private void PopupMenuBaseDBTreeList_BeforePopup(object sender, CancelEventArgs e)
        {
            SetSelectDeselectVisibility();
            SetPopupMenuItemsVisibility();
            SetFindReferencesAppearance();
        }

        /// <summary>
        /// Only hides; it never makes the items visible again.
        /// </summary>
        private void SetSelectDeselectVisibility()
        {
            if (OnSelectionStatusChange == null)
            {
                barButtonItemSelect.Visibility = BarItemVisibility.Never;
                barButtonItemDeselect.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// A negative drop index takes the column out of view, which is refused for the only
        /// visible column so the tree keeps at least one.
        /// </summary>
        private void TreeListBase_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DropInfo.Index < 0 && fFentavexTreeList.VisibleColumns.Count == 1)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// An invalid focused node blocks dragging, so no drag starts from a node that fails
        /// validation.
        /// </summary>
        private void TreeListBase_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            if (!ValidateFocusedNode())
            {
                e.CanDrag = false;
            }
        }

        /// <summary>
        /// Handles DoubleClick on control.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void TreeListBase_DoubleClick(object sender, EventArgs e)
        {
            FentavexTreeList tree = sender as FentavexTreeList;
            if (tree == null){
                return;
            }
            Point point = PointToClient(Control.MousePosition);
            int y = layoutControl_Header.Visible ? point.Y - layoutControl_Header.Height : point.Y;
            TreeListHitInfo info = tree.CalcHitInfo(new Point(point.X, y));
            if (info != null
                && info.HitInfoType != HitInfoType.RowIndicator 
                && info.HitInfoType != HitInfoType.BehindColumn 
                && info.HitInfoType != HitInfoType.AutoFilterRow
                && info.HitInfoType != HitInfoType.FilterPanel
                && info.HitInfoType != HitInfoType.None
                && info.HitInfoType != HitInfoType.Empty)
            {
                if (DoubleClickRecord != null)
                {
                    object row = GetFocusedTreeListObject();
                    DoubleClickRecord(sender, (new DoubleClickRecordEventArgs(row)));
                }
                else
                {
                    if (!fEditMode)
                    {
                        SetEditMode();
                    }
                }
            }
        }

        /// <summary>
        /// Moving focus out of the tree ends edit mode, so returning needs F2 or a double click
        /// again.
        /// </summary>
        private void TreeListBase_Leave(object sender, EventArgs e)
        {
            fEditMode = false;
        }

        /// <summary>
        /// Column header menus drop grouping and drop Clear Sorting on unsorted columns, and gain a
        /// Default sorting item plus fixed left and right items. Node menus have their default
        /// items removed and show this control's popup instead. The auto filter row keeps its menu,
        /// and an invalid focused node suppresses every menu.
        /// </summary>
        private void HandlePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            TreeListHitInfo hitInfo = fFentavexTreeList.CalcHitInfo(e.Point);
            if (hitInfo.Node is TreeListAutoFilterNode)
            {
                return;
            }
            if (!ValidateFocusedNode())
            {
                e.Allow = false;
                return;
            }
            if (new[] { HitInfoType.BehindColumn, HitInfoType.ColumnEdge, HitInfoType.Column, HitInfoType.ColumnFilterButton }.Contains(hitInfo.HitInfoType))
            {
                if (!((DXPopupMenu)e.Menu).Items.Cast<DXMenuItem>().Any())
                {
                    return;
                }
                DXMenuItem sortItem = GetItemByStringId(e.Menu, TreeListStringId.CommandColumnClearSorting);
                if (hitInfo.Column != null && hitInfo.Column.SortIndex >= 0)
                {
                    if (sortItem != null)
                    {
                        sortItem.Click += MenuColumnClearSorting_Click;
                    }
                }
                else
                {
                    ((DXPopupMenu)e.Menu).Items.Remove(sortItem);
                }
                var groupingItem = GetItemByStringId(e.Menu, TreeListStringId.CommandColumnGroupThisColumn);
                if (groupingItem != null)
                {
                    ((DXPopupMenu)e.Menu).Items.Remove(groupingItem);
                }
                if (fFentavexTreeList.Columns.Any(c => c.OptionsColumn.AllowSort && c.OptionsColumn.ShowInCustomizationForm))
                {
                    var defaultSortingItem = new DXMenuItem(ResourceHelper.GetString("DefaultSorting_Caption"), new EventHandler(MenuColumnDefaultSorting_Click));
                    if (hitInfo.Column != null)
                    {
                        ((DXPopupMenu)e.Menu).Items.Insert(sortItem?.Collection != null ? 3 : 2, defaultSortingItem);
                    }
                    else
                    {
                        ((DXPopupMenu)e.Menu).Items.Insert(0, defaultSortingItem);
                        var columnColumnSortDescendingMenuItem = GetItemByStringId(e.Menu, TreeListStringId.CommandColumnSortDescending);
                        if (columnColumnSortDescendingMenuItem != null)
                        {
                            columnColumnSortDescendingMenuItem.BeginGroup = true;
                        }
                    }
                }
                TreeListHelper.AddFixedLeftRightPopUpMenuItems(e.Menu as TreeListColumnMenu);
                return;
            }

            if (!e.HitInfo.InColumnPanel)
            {
                ((DXPopupMenu)e.Menu).Items.Clear();
                TreeListHitInfo info = fFentavexTreeList.CalcHitInfo(e.Point);
                ShowNodePopUpMenu(info);
            }
        }

        /// <summary>
        /// A right click on an unselected cell in the regular state replaces the selection with
        /// that node; a click on a selected node keeps a multi-selection.
        /// </summary>
        private void ShowNodePopUpMenu(TreeListHitInfo hitInfo)
        {
            fFentavexTreeList.Focus();
            if (fFentavexTreeList.State == TreeListState.Regular 
                && hitInfo.HitInfoType == HitInfoType.Cell 
                && !hitInfo.Node.Selected)
            {
                fFentavexTreeList.Selection.Clear();
                fFentavexTreeList.SetFocusedNode(hitInfo.Node);
            }

            var popupMenu = ManualPopUpMenu ?? fPopupMenuBaseDBTreeList;
            popupMenu?.ShowPopup(MousePosition);
        }
        private void TreeListBase_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            HandlePopupMenuShowing(e);
        }
        /// <summary>
        /// Matches by the localized caption text, since the menu items are compared by caption
        /// only.
        /// </summary>
        private static DXMenuItem GetItemByStringId(TreeListMenu menu, TreeListStringId id)
        {
            foreach (DXMenuItem item in ((DXPopupMenu)menu).Items)
            {
                if (item.Caption == TreeListLocalizer.Active.GetLocalizedString(id))
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Re-applies the default sorting when no column is sorted anymore after the click.
        /// </summary>
        private void MenuColumnClearSorting_Click(object sender, EventArgs e)
        {
            if (fFentavexTreeList.Columns.All(c => c.SortIndex < 0))
            {
                SetDefaultSorting();
            }
        }
        private void MenuColumnDefaultSorting_Click(object sender, EventArgs e)
        {
            SetDefaultSorting();
        }
        private void SetPopupMenuItemsVisibility()
        {
            barButtonItemFindReferences.Visibility = OnFindReferences != null ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Enabled only when the helper reports a selected node.
        /// </summary>
        private void SetFindReferencesAppearance()
        {
            barButtonItemFindReferences.Visibility = OnFindReferences != null ? BarItemVisibility.Always : BarItemVisibility.Never;
            var treeListNodes = TreeListHelper.GetSelectedTreeListNodes(fFentavexTreeList);
            barButtonItemFindReferences.Enabled = treeListNodes.FirstOrDefault() != null;
        }

        #region restore layout settings

        /// <summary>
        /// Stores two settings: the column layout under the tree's name and the node state under
        /// LayoutSetting_TreeState. RestoreLayoutSettings tells them apart by these names.
        /// </summary>
        protected override List<LayoutSetting> GetControlLayoutSettingsToSave()
        {

            var settings = new List<LayoutSetting>();
            using (var ms = new MemoryStream())
            {
                fFentavexTreeList.SaveLayoutToStream(ms);
                var treeSetting = new LayoutSetting(UserSettingFormName, Name, fFentavexTreeList.Name, ms.ToArray());
                settings.Add(treeSetting);
            }
            using (var ms = new MemoryStream())
            {
                TreeListHelper.SetTreeListHelperSaveStateType(fFentavexTreeList, TreeListSaveStateType.NodeProperties);
                TreeListHelper.SaveSateToStream(ms);
                var treeStateSetting = new LayoutSetting(UserSettingFormName, Name, "LayoutSetting_TreeState", ms.ToArray());
                settings.Add(treeStateSetting);
            }
            return settings;
        }

        /// <summary>
        /// The node state is applied at once when nodes exist and otherwise kept for the first
        /// show. The layout applies only when the setting's name is the tree's name, and it returns
        /// false for any other name.
        /// </summary>
        protected override bool RestoreLayoutSettings(LayoutSetting setting)
        {
            if (setting.SettingName == "LayoutSetting_TreeState")
            {
                if (fFentavexTreeList.AllNodesCount > 0)
                {
                    RestoreTreeStateUserSettings(setting);
                }
                else
                {
                    fLayoutSettingTreeState = setting;
                }
                return true;
            }
            return setting.SettingName == fFentavexTreeList.Name 
                && RestoreTreeLayoutSettings(setting);
        }
        /// <summary>
        /// Load is detached during the restore and re-attached in the finally block, so
        /// TreeListBase_Loaded cannot run in the middle. The find text is cleared and set again to
        /// re-apply the restored search, and the default display settings follow. Success marks the
        /// layout as restored, which prevents a later best fit.
        /// </summary>
        private bool RestoreTreeLayoutSettings(LayoutSetting setting)
        {
            if (setting == null || !setting.HasSetting)
            {
                return false;
            }
            fFentavexTreeList.Load -= TreeListBase_Loaded;
            try
            {
                fFentavexTreeList.ForceInitialize();
                using (var ms = new MemoryStream(setting.Layout))
                {
                    fFentavexTreeList.RestoreLayoutFromStream(ms);
                }
                if (!String.IsNullOrWhiteSpace(fFentavexTreeList.FindFilterText))
                {
                    string ftxt = fFentavexTreeList.FindFilterText;
                    fFentavexTreeList.FindFilterText = null;
                    fFentavexTreeList.FindFilterText = ftxt;
                }
                TreeController.ApplyDefaultDisplaySettings(fFentavexTreeList);
                fLayoutSettingsRestored = true;
                return true;
            }
            finally
            {
                fFentavexTreeList.Load += TreeListBase_Loaded;
            }
        }

        /// <summary>
        /// Nothing happens before the tree has nodes; the next data-source change or load tries
        /// again. Columns are best-fitted only when no layout was restored. The node state runs
        /// once: the deferred setting is applied, or the first node gets focus when there is none.
        /// </summary>
        private void RestoreLayoutSettingsWhenFirstShown()
        {
            if (!fFentavexTreeList.Nodes.Any())
            {
                return;
            }
            if (!fLayoutSettingsRestored)
            {
                fFentavexTreeList.BestFitColumns();
                fLayoutSettingsRestored = true;
            }
            if (fLayoutSettingTreeStateRestored)
            {
                return;
            }
            if (fLayoutSettingTreeState != null)
            {
                RestoreTreeStateUserSettings(fLayoutSettingTreeState);
                fLayoutSettingTreeState = null;
            }
            else
            {
                SetFocusOnFirstNode();
            }
            fLayoutSettingTreeStateRestored = true;
        }

        /// <summary>
        /// The save type is set before the empty check, so the helper holds NodeProperties even
        /// when there is nothing to load.
        /// </summary>
        private void RestoreTreeStateUserSettings(LayoutSetting setting)
        {
            TreeListHelper.SetTreeListHelperSaveStateType(fFentavexTreeList, TreeListSaveStateType.NodeProperties);
            if (setting == null || !setting.HasSetting)
            {
                return;
            }
            using (var ms = new MemoryStream(setting.Layout))
            {
                TreeListHelper.LoadStateFromStream(ms);
            }
        }

        #endregion

        #region RemoveDelegates

        /// <summary>
        /// Clearing the data source also unhooks the collection's cell-value events through
        /// DataSourceChanged; the drag-drop handlers are dropped as well.
        /// </summary>
        public override void RemoveDelegates()
        {
            if (fFentavexTreeList != null)
            {
                fFentavexTreeList.DataSource = null;
            }
            OnAcceptSources = null;
            OnLinkSources = null;
            if (TreeListFocusedNodeChanged != null)
                TreeListFocusedNodeChanged -= null;
            if (DrawNodeCell != null)
                DrawNodeCell -= null;
            if (CustomNodeCellEditor != null)
                CustomNodeCellEditor -= null;
            if (UnlinkTreeObjects != null)
                UnlinkTreeObjects -= null;
            if (OnGetDefaultSorting != null)
                OnGetDefaultSorting -= null;
            if (BeforeShowingTreeEditor != null)
                BeforeShowingTreeEditor -= null; 
            base.RemoveDelegates();
        }

        #endregion
        /// <summary>
        /// The tree counts as modified while a cell is being edited, while a new-item node is
        /// focused or while any column shows an error.
        /// </summary>
        protected override bool GetIsModified()
        {
            return (DbTreeList != null)
                   && (DbTreeList.State == TreeListState.Editing
                       || DbTreeList.IsNewItemNode(DbTreeList.FocusedNode)
                       || DbTreeList.HasColumnErrors);
        }

        /// <summary>
        /// An invalid focused node returns false without saving; otherwise the save runs and true
        /// is returned.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            if (!ValidateFocusedNode())
            {
                return false;
            }
            Save();
            return true;
        }
        /// <summary>
        /// The editor is closed first so its pending value is posted before the node is validated.
        /// </summary>
        protected bool ValidateFocusedNode()
        {
            fFentavexTreeList.CloseEditor();
            return fFentavexTreeList.ValidateFocusedNode();
        }
        protected bool ForceValidateFocusedNode(TreeListNode node)
        {
            fFentavexTreeList.CloseEditor();
            return fFentavexTreeList.ForceValidateFocusedNode(node, true);
        }

        /// <summary>
        /// Skips the auto filter row and non-IType records. Errors already shown make the node
        /// invalid with the first error's text and no save. Otherwise the editable columns are
        /// checked in order until the first error, which is marked and focused. A valid node is
        /// saved and raises OnValidTreeListNode with the changed columns.
        /// </summary>
        private void TreeListBase_ValidateNode(object sender, ValidateNodeEventArgs e)
        {
            var businessObject = fFentavexTreeList.GetDataRecordByNode(e.Node) as IType;
            if (e.Node is TreeListAutoFilterNode || businessObject == null)
            {
                return;
            }
            if (fFentavexTreeList.HasColumnErrors)
            {
                e.Valid = false;
                e.ErrorText = GetErrorTextFromFirstColumnWithError(e.Node);
                return;
            }
            fFentavexTreeList.ClearColumnErrors();
            
            TreeViewCollection treeCollection = fFentavexTreeList.DataSource as TreeViewCollection;

            var errorString = new StringBuilder();
            foreach (TreeListColumn column in fFentavexTreeList.Columns)
            {
                if (IsColumnReadOnly(column, e.Node))
                {
                    continue;
                }
                var errorInfo = new ErrorInfo();
                if (treeCollection != null)
                {
                    treeCollection.VirtualTreeGetCellError(column.FieldName, businessObject, errorInfo);
                }
                else
                {
                    errorInfo.ErrorText = fFentavexTreeList.GetColumnError(column);
                }
                if (!String.IsNullOrWhiteSpace(errorInfo.ErrorText))
                {
                    fFentavexTreeList.SetColumnError(column, errorInfo.ErrorText, ErrorType.Warning);
                    // The error text is the column, " - " and the message; only one line is added
                    // because the loop stops at the first error.
                    errorString.AppendLine(String.Format("{0} - {1}", column, errorInfo.ErrorText));
                    fFentavexTreeList.FocusedColumn = column;
                    break;
                }
            }

            e.ErrorText = errorString.ToString();
            e.Valid = String.IsNullOrWhiteSpace(e.ErrorText);
            if (!e.Valid)
            {
                return;
            }
            Save();
            OnValidTreeListNode?.Invoke(this, new OnValidTreeListNodeEventArgs(e.Node, fChangedColumnList));
            ClearChangedColumnList();
        }

        /// <summary>
        /// Returns the first error among editable columns, or an empty string when none is set.
        /// </summary>
        private string GetErrorTextFromFirstColumnWithError(TreeListNode node)
        {
            foreach (TreeListColumn column in fFentavexTreeList.Columns)
            {
                if (IsColumnReadOnly(column, node))
                {
                    continue;
                }
                string errorText = fFentavexTreeList.GetColumnError(column);
                if (!String.IsNullOrWhiteSpace(errorText))
                {
                    return errorText;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Trigers if the invalid datasource occure.
        /// </summary>
        /// <param name="sender">Caller of the method</param>
        /// <param name="e">Arguments for the method</param>
        private void TreeListBase_InvalidNodeException(object sender, InvalidNodeExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
            if (fInvalidNodeLock)
            {
                return;
            }
            try
            {
                fInvalidNodeLock = true;
                TmExceptionHandler.ManageException(e.Exception);
                DbTreeList.FocusedNode = e.Node;
                SetEditMode();
            }
            finally
            {
                fInvalidNodeLock = false;
            }
        }
        /// <summary>
        /// The first editable column in VisibleColumns for the focused node, or null when every
        /// visible column is read-only.
        /// </summary>
        public TreeListColumn GetFirstEditableColumn()
        {
            return fFentavexTreeList.VisibleColumns.FirstOrDefault(
                column => !IsColumnReadOnly(column, fFentavexTreeList.FocusedNode));
        }

        /// <summary>
        /// An unknown or hidden field name falls back to the first editable column, which can also
        /// be null.
        /// </summary>
        public TreeListColumn GetColumnByFieldName(string columnFieldName)
        {
            foreach (TreeListColumn column in fFentavexTreeList.VisibleColumns)
            {
                if (column.FieldName == columnFieldName)
                {
                    return column;
                }
            }
            return GetFirstEditableColumn();
        }

        private void barButtonItemFindReferences_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnFindReferences?.Invoke(this, new FindAllReferencesEventArgs(GetFocusedRecord(), true));
        }

        /// <summary>
        /// Records the changed column once for OnValidTreeListNode. An error marks the column with
        /// a warning and puts the cell back into edit mode; no error clears the column's error
        /// mark.
        /// </summary>
        private void TreeListBase_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == null || e.Node == null || e.Node.Id == -100000)
            {
                fFentavexTreeList.HideEditor();
                return;
            }
            // Processing continues only when the node already holds a value equal to e.Value.
            // Otherwise the editor is closed just for a null value.
            if (!Equals(e.Node.GetValue(fFentavexTreeList.Columns[e.Column.FieldName]), e.Value))
            {
                if (e.Value == null)
                {
                    fFentavexTreeList.HideEditor();
                }
                return;
            }
            ErrorInfo errorInfo = new ErrorInfo();
            TreeViewCollection treeCollection = fFentavexTreeList.DataSource as TreeViewCollection;
            if (treeCollection != null)
            {
                treeCollection.VirtualTreeGetCellError(e.Column.FieldName, fFentavexTreeList.GetDataRecordByNode(e.Node), errorInfo);
            }
            else
            {
                errorInfo.ErrorText = fFentavexTreeList.GetColumnError(e.Column);
            }
            // AddIfUnique keeps each column once, however often its value changes before
            // validation.
            fChangedColumnList.AddIfUnique(e.Column);
            if (!String.IsNullOrWhiteSpace(errorInfo.ErrorText))
            {
                fFentavexTreeList.SetColumnError(e.Column, errorInfo.ErrorText, ErrorType.Warning);
                SetEditMode(e.Column);
            }
            else
            {
                fFentavexTreeList.SetColumnError(e.Column, errorInfo.ErrorText);
            }
        }

        private void ClearChangedColumnList()
        {
            fChangedColumnList.Clear();
        }

        public bool HasColumnErrors()
        {
            return fFentavexTreeList.HasColumnErrors;
        }

        /// <summary>
        /// TreeController is disposed only together with components, when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                TreeController?.Dispose();
                TreeController = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout; the handlers wired here cover images, focus, editing, drawing,
        /// keys, mouse and menus, and SetEvents adds the rest afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDBTreeListUC));
            this.fFentavexTreeList = new Fentavex.TypicalManager.Client.Components.Treelist.FentavexTreeList();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.btnImportExport = new DevExpress.XtraEditors.SimpleButton();
            this.fLayoutControl_Footer = new DevExpress.XtraLayout.LayoutControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup_Footer = new DevExpress.XtraLayout.LayoutControlGroup();
            this.btnItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnItemExportExcel = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnItemImportExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.fPopupMenuBaseDBTreeList = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExpandNode = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.fBarManagerBaseDBTreeList = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.layoutControl_Header = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup_Header = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.barButtonItemFindReferences = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.fFentavexTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).BeginInit();
            this.fLayoutControl_Footer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Footer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemImportExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fBarManagerBaseDBTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // fFentavexTreeList
            // 
            this.fFentavexTreeList.AllowDrop = true;
            this.fFentavexTreeList.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.fFentavexTreeList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.fFentavexTreeList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.fFentavexTreeList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.fFentavexTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.fFentavexTreeList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.fFentavexTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.fFentavexTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.fFentavexTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.fFentavexTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.fFentavexTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.fFentavexTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.fFentavexTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.fFentavexTreeList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.fFentavexTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.fFentavexTreeList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.fFentavexTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fFentavexTreeList.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.fFentavexTreeList, "fFentavexTreeList");
            this.fFentavexTreeList.EnableDynamicLoading = false;
            this.fFentavexTreeList.Name = "fFentavexTreeList";
            this.fFentavexTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.fFentavexTreeList.OptionsBehavior.AutoNodeHeight = false;
            this.fFentavexTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this.fFentavexTreeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Advanced;
            this.fFentavexTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.fFentavexTreeList.OptionsFind.AllowIncrementalSearch = true;
            this.fFentavexTreeList.OptionsNavigation.AutoFocusNewNode = true;
            this.fFentavexTreeList.OptionsNavigation.AutoMoveRowFocus = true;
            this.fFentavexTreeList.OptionsNavigation.EnterMovesNextColumn = true;
            this.fFentavexTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fFentavexTreeList.OptionsSelection.MultiSelect = true;
            this.fFentavexTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.ShowAlways;
            this.fFentavexTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.fFentavexTreeList.OptionsView.ShowIndicator = false;
            this.fFentavexTreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.TreeListBase_GetSelectImage);
            this.fFentavexTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.DoCustomNodeCellEdit);
            this.fFentavexTreeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.TreeListBase_BeforeDragNode);
            this.fFentavexTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.TreeListBase_BeforeFocusNode);
            this.fFentavexTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TreeListBase_FocusedNodeChanged);
            this.fFentavexTreeList.InvalidNodeException += new DevExpress.XtraTreeList.InvalidNodeExceptionEventHandler(this.TreeListBase_InvalidNodeException);
            this.fFentavexTreeList.ShownEditor += new System.EventHandler(this.OnActiveEditor);
            this.fFentavexTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeListBase_CustomDrawNodeCell);
            this.fFentavexTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.TreeListBase_PopupMenuShowing);
            this.fFentavexTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeListBase_ShowingEditor);
            this.fFentavexTreeList.DragObjectOver += new DevExpress.XtraTreeList.DragObjectOverEventHandler(this.TreeListBase_DragObjectOver);
            this.fFentavexTreeList.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeListBase_EditorKeyDown);
            this.fFentavexTreeList.DoubleClick += new System.EventHandler(this.TreeListBase_DoubleClick);
            this.fFentavexTreeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeListBase_KeyDown);
            this.fFentavexTreeList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TreeListBase_KeyUp);
            this.fFentavexTreeList.Leave += new System.EventHandler(this.TreeListBase_Leave);
            this.fFentavexTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeListBase_MouseUp);
            // 
            // imageCollection
            // 
            resources.ApplyResources(this.imageCollection, "imageCollection");
            this.imageCollection.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnImportExport
            // 
            this.btnImportExport.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImportExport, "btnImportExport");
            this.btnImportExport.Name = "btnImportExport";
            this.btnImportExport.StyleController = this.fLayoutControl_Footer;
            this.btnImportExport.Click += new System.EventHandler(this.SimpleButtonImportExport_Click);
            // 
            // fLayoutControl_Footer
            // 
            this.fLayoutControl_Footer.AllowCustomization = false;
            this.fLayoutControl_Footer.Controls.Add(this.btnImportExport);
            this.fLayoutControl_Footer.Controls.Add(this.btnExport);
            this.fLayoutControl_Footer.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.fLayoutControl_Footer, "fLayoutControl_Footer");
            this.fLayoutControl_Footer.Name = "fLayoutControl_Footer";
            this.fLayoutControl_Footer.Root = this.layoutControlGroup_Footer;
            // 
            // btnExport
            // 
            this.btnExport.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.StyleController = this.fLayoutControl_Footer;
            this.btnExport.Click += new System.EventHandler(this.SimpleButtonExport_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.StyleController = this.fLayoutControl_Footer;
            this.btnDelete.Click += new System.EventHandler(this.SimpleButtonDelete_Click);
            // 
            // layoutControlGroup_Footer
            // 
            this.layoutControlGroup_Footer.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup_Footer.GroupBordersVisible = false;
            this.layoutControlGroup_Footer.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.btnItemDelete,
            this.btnItemExportExcel,
            this.btnItemImportExport});
            this.layoutControlGroup_Footer.Name = "layoutControlGroup_Footer";
            this.layoutControlGroup_Footer.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 1, 0);
            this.layoutControlGroup_Footer.ShowInCustomizationForm = false;
            this.layoutControlGroup_Footer.Size = new System.Drawing.Size(1297, 29);
            this.layoutControlGroup_Footer.TextVisible = false;
            // 
            // btnItemDelete
            // 
            this.btnItemDelete.Control = this.btnDelete;
            resources.ApplyResources(this.btnItemDelete, "btnItemDelete");
            this.btnItemDelete.Location = new System.Drawing.Point(0, 0);
            this.btnItemDelete.Name = "btnItemDelete";
            this.btnItemDelete.Size = new System.Drawing.Size(98, 28);
            this.btnItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.btnItemDelete.TextVisible = false;
            this.btnItemDelete.TrimClientAreaToControl = false;
            // 
            // btnItemExportExcel
            // 
            this.btnItemExportExcel.Control = this.btnExport;
            resources.ApplyResources(this.btnItemExportExcel, "btnItemExportExcel");
            this.btnItemExportExcel.Location = new System.Drawing.Point(98, 0);
            this.btnItemExportExcel.Name = "btnItemExportExcel";
            this.btnItemExportExcel.Size = new System.Drawing.Size(98, 28);
            this.btnItemExportExcel.TextSize = new System.Drawing.Size(0, 0);
            this.btnItemExportExcel.TextVisible = false;
            this.btnItemExportExcel.TrimClientAreaToControl = false;
            // 
            // btnItemImportExport
            // 
            this.btnItemImportExport.Control = this.btnImportExport;
            resources.ApplyResources(this.btnItemImportExport, "btnItemImportExport");
            this.btnItemImportExport.Location = new System.Drawing.Point(196, 0);
            this.btnItemImportExport.Name = "btnItemImportExport";
            this.btnItemImportExport.ShowInCustomizationForm = false;
            this.btnItemImportExport.Size = new System.Drawing.Size(1091, 28);
            this.btnItemImportExport.TextSize = new System.Drawing.Size(0, 0);
            this.btnItemImportExport.TextVisible = false;
            this.btnItemImportExport.TrimClientAreaToControl = false;
            // 
            // fPopupMenuBaseDBTreeList
            // 
            this.fPopupMenuBaseDBTreeList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExpandNode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSelect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeselect)});
            this.fPopupMenuBaseDBTreeList.Manager = this.fBarManagerBaseDBTreeList;
            this.fPopupMenuBaseDBTreeList.Name = "fPopupMenuBaseDBTreeList";
            this.fPopupMenuBaseDBTreeList.BeforePopup += new System.ComponentModel.CancelEventHandler(this.PopupMenuBaseDBTreeList_BeforePopup);
            // 
            // barButtonItemDelete
            // 
            resources.ApplyResources(this.barButtonItemDelete, "barButtonItemDelete");
            this.barButtonItemDelete.Id = 0;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDelete_ItemClick);
            // 
            // barButtonItemExpandAll
            // 
            resources.ApplyResources(this.barButtonItemExpandAll, "barButtonItemExpandAll");
            this.barButtonItemExpandAll.Id = 2;
            this.barButtonItemExpandAll.Name = "barButtonItemExpandAll";
            this.barButtonItemExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemExpandAll_ItemClick);
            // 
            // barButtonItemCollapseAll
            // 
            resources.ApplyResources(this.barButtonItemCollapseAll, "barButtonItemCollapseAll");
            this.barButtonItemCollapseAll.Id = 3;
            this.barButtonItemCollapseAll.Name = "barButtonItemCollapseAll";
            this.barButtonItemCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemCollapseAll_ItemClick);
            // 
            // barButtonExpandNode
            // 
            resources.ApplyResources(this.barButtonExpandNode, "barButtonExpandNode");
            this.barButtonExpandNode.Id = 4;
            this.barButtonExpandNode.Name = "barButtonExpandNode";
            this.barButtonExpandNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonExpandNode_ItemClick);
            // 
            // barButtonItemSelect
            // 
            resources.ApplyResources(this.barButtonItemSelect, "barButtonItemSelect");
            this.barButtonItemSelect.Id = 5;
            this.barButtonItemSelect.Name = "barButtonItemSelect";
            this.barButtonItemSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSelect_ItemClick);
            // 
            // barButtonItemDeselect
            // 
            resources.ApplyResources(this.barButtonItemDeselect, "barButtonItemDeselect");
            this.barButtonItemDeselect.Id = 6;
            this.barButtonItemDeselect.Name = "barButtonItemDeselect";
            this.barButtonItemDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDeselect_ItemClick);
            // 
            // fBarManagerBaseDBTreeList
            // 
            this.fBarManagerBaseDBTreeList.DockControls.Add(this.barDockControlTop);
            this.fBarManagerBaseDBTreeList.DockControls.Add(this.barDockControlBottom);
            this.fBarManagerBaseDBTreeList.DockControls.Add(this.barDockControlLeft);
            this.fBarManagerBaseDBTreeList.DockControls.Add(this.barDockControlRight);
            this.fBarManagerBaseDBTreeList.Form = this;
            this.fBarManagerBaseDBTreeList.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemDelete,
            this.barButtonItemExpandAll,
            this.barButtonItemCollapseAll,
            this.barButtonExpandNode,
            this.barButtonItemSelect,
            this.barButtonItemDeselect});
            this.fBarManagerBaseDBTreeList.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.fBarManagerBaseDBTreeList;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.fBarManagerBaseDBTreeList;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.fBarManagerBaseDBTreeList;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.fBarManagerBaseDBTreeList;
            // 
            // layoutControl_Header
            // 
            this.layoutControl_Header.AllowCustomization = false;
            resources.ApplyResources(this.layoutControl_Header, "layoutControl_Header");
            this.layoutControl_Header.Name = "layoutControl_Header";
            this.layoutControl_Header.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(358, 106, 250, 350);
            this.layoutControl_Header.Root = this.layoutControlGroup_Header;
            // 
            // layoutControlGroup_Header
            // 
            this.layoutControlGroup_Header.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup_Header.GroupBordersVisible = false;
            this.layoutControlGroup_Header.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1});
            this.layoutControlGroup_Header.Name = "Root";
            this.layoutControlGroup_Header.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.layoutControlGroup_Header.ShowInCustomizationForm = false;
            this.layoutControlGroup_Header.Size = new System.Drawing.Size(1297, 25);
            this.layoutControlGroup_Header.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.ShowInCustomizationForm = false;
            this.emptySpaceItem1.Size = new System.Drawing.Size(1287, 25);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // barButtonItemFindReferences
            // 
            resources.ApplyResources(this.barButtonItemFindReferences, "barButtonItemFindReferences");
            this.barButtonItemFindReferences.Id = 9;
            this.barButtonItemFindReferences.Name = "barButtonItemFindReferences";
            this.barButtonItemFindReferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFindReferences_ItemClick);
            // 
            // BaseDBTreeListUC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.fFentavexTreeList);
            this.Controls.Add(this.layoutControl_Header);
            this.Controls.Add(this.fLayoutControl_Footer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BaseDBTreeListUC";
            ((System.ComponentModel.ISupportInitialize)(this.fFentavexTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLayoutControl_Footer)).EndInit();
            this.fLayoutControl_Footer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Footer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemImportExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fPopupMenuBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fBarManagerBaseDBTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These explicit interface members pass straight through to the matching Control members.
        /// </summary>
        string IBaseUC.Name { get => Name; set => Name = value; }
        object IBaseUC.Tag { get => Tag; set => Tag = value; }
        bool IBaseUC.Enabled { get => Enabled; set => Enabled = value; }
        bool IContextMenuUC.ContainsFocus => ContainsFocus;

        #endregion
    }
}
