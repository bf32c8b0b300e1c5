namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using Events;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Fentavex.TypicalManager.Common.UI.Enums;
    using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    /// <summary>
    /// Contract for a tree list user control. It adds linking, deletion, refresh and tree-state
    /// features to the shared column, base and context menu contracts.
    /// </summary>
    public interface IBaseDBTreeListUC : IBaseColumnUC, IBaseUC, IDisposable, IContextMenuUC
    {
        #region Delegate

        /// <summary>
        /// Occurs before node focus change
        /// </summary>
        event BeforeFocusedNodeChangedEventHandler BeforeFocusedNodeChanged;

        /// <summary>
        /// Occurs when user changes the treelist's selection
        /// </summary>
        event FocusedNodeChanged TreeListFocusedNodeChanged;

        /// <summary>
        /// Eventhandler for linking.
        /// </summary>
        event UnLinkTreeObjectEventHandler UnlinkTreeObjects;
        /// <summary>
        /// Raised to link dragged or selected sources to a tree object.
        /// </summary>
        event LinkSources OnLinkSources;
        /// <summary>
        /// Raised so subscribers can accept or reject dropped sources.
        /// </summary>
        event AcceptSources OnAcceptSources;
        /// <summary>
        /// Same as OnAcceptSources, but for sources that come from folders.
        /// </summary>
        event AcceptFolderSources OnAcceptFolderSources;
        /// <summary>
        /// For Unbound column 
        /// rules of showing special editor based on field or node value.
        /// </summary>
        event CustomNodeCellEdit CustomNodeCellEditor;

        /// <summary>
        /// For Unbound column 
        /// force special node behaviour set for the node based on field or node value.
        /// </summary>
        event BeforeShowingTreeEditorEventHandler BeforeShowingTreeEditor;

        /// <summary>
        /// Before value inserted into node
        /// </summary>
        event BeforeTreeSetCellValueEventHandler OnBeforeTreeSetCellValue;

        /// <summary>
        /// When value inserted into node
        /// </summary>
        event AfterTreeSetCellValueEventHandler OnAfterTreeSetCellValue;

        /// <summary>
        /// Check if user is allowed to delete selected link
        /// </summary>
        event CheckUnlinkPermittedEventHandler CheckUnlinkPermitted;

        /// <summary>
        /// Delegate for custom deletion.
        /// </summary>
        event EventHandler CustomDeleteNodes;

        /// <summary>
        /// Delegate for custom deletion.
        /// </summary>
        event EventHandler AfterReorderTreeListNodes;

        /// <summary>
        /// Custom row filter.
        /// </summary>
        event DevExpress.XtraTreeList.CustomRowFilterEventHandler CustomRowFilter;

        /// <summary>
        /// To re-calculate the row height
        /// before painting
        /// </summary>
        event DevExpress.XtraTreeList.CalcNodeHeightEventHandler CalcNodeHeight;

        /// <summary>
        /// To draw cell
        /// </summary>
        event CustomDrawNodeCell DrawNodeCell;

        /// <summary>
        /// Eventhandler to check before deleting.
        /// </summary>
        event ItemsEventHandler<IType> BeforeNodesDeleted;

        /// <summary>
        /// Eventhandler after deleting.
        /// </summary>
        event ItemsEventHandler<IType> AfterNodesDeleted;

        /// <summary>
        /// fill unbound column with specific value
        /// </summary>
        event UnboundImageEventHandler OnGetUnboundImage;
        /// <summary>
        /// Raised for the old import action.
        /// </summary>
        event EventHandler OnImportOld;

        /// <summary>
        /// event for change active node in the specific moment
        /// </summary>
        event NodeEditorActive OnNodeCellEditorActive;

        /// <summary>
        /// event custom grey out treelist row item
        /// </summary>
        event GrayOutTreeListItemEventHandler<IType> GrayOutRecord;
        #endregion Delegate

        #region Fields

        /// <summary>
        /// Get/Set if usercontrol can allow deleting visibility
        /// </summary>
        bool AllowDeleting { get; set; }

        /// <summary>
        /// Get/Set if usercontrol can allow export visibility
        /// </summary>
        bool ShowExportExcelButton { get; set; }

        /// <summary>
        ///Get/Set Import/Export Visibility
        /// </summary>
        bool ShowImportExportButton { get; set; }

        /// <summary>
        ///Get/Set active node for refreshing when focused
        /// </summary>
        bool RefreshNodeWhenFocused { get; set; }

        /// <summary>
        /// Returns the underlying Tree.
        /// </summary>
        IFentavexTreeList DbTreeList { get; }

        /// <summary>
        /// Returns the underlying TreeController.
        /// </summary>
        ITreeController TreeController { get; }

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Configuring Tree UserControl with specific TreeCollection and LayoutFields.
        /// </summary>
        /// <param name="treeCollection">Returns a TreeCollection that is a source of data for the Tree.</param>
        /// <param name="displayFields">Additional Non-Tree fields to be shown in the tree.</param>
        /// <param name="images">Additional Images that come with the user control.</param>
        void Configure(ITreeViewCollection treeCollection, List<GridField> displayFields,
            List<KeyValuePair<string, Image>> images);

        /// <summary>
        /// Get the selected record in the tree.
        /// </summary>
        /// <typeparam name="T">generic type</typeparam>
        /// <returns>Returns an Object. Returns NULL if root node is selected.</returns>
        T GetFocusedRecord<T>() where T : class, IFentavexBase;

        /// <summary>
        /// Non-generic form of GetFocusedRecord&lt;T&gt;. It returns the focused record as
        /// IFentavexBase.
        /// </summary>
        IFentavexBase GetFocusedRecord();

        /// <summary>
        /// Get the selected objects that is of type <typeparamref name="T"/> in the tree.
        /// </summary>
        /// <typeparam name="T">Type of the objects to be returned</typeparam>
        /// <returns>Returns a list of objects that is of type <typeparamref name="T"/></returns>
        List<T> GetSelectedItems<T>();

        /// <summary>
        /// if true =onlyTopNodes,only return selected toplevel nodes
        /// </summary>
        List<T> GetSelectedItems<T>(bool onlyTopNodes);

        /// <summary>
        /// Lists all the compatible objects by passing to the book.
        /// </summary>
        List<IFentavexBase> GetSelectedItems();

        /// <summary>
        /// Returns the selected objects untyped, without filtering by type.
        /// </summary>
        List<object> GetSelectedObjects();

        /// <summary>
        /// Returns only the visible tree objects that are of type T.
        /// </summary>
        List<T> GetVisibleObjects<T>();

        /// <summary>
        /// Refreshing the tree.
        /// This will reset the node states.
        /// </summary>
        void RefreshTree();
        /// <summary>
        /// Overload of RefreshData(bool) with no argument. Whether node states are saved is decided
        /// by the implementation.
        /// </summary>
        void RefreshData();
        /// <summary>
        /// Refreshing the datasource of tree.
        /// </summary>
        void RefreshData(bool saveNodeStates);

        /// <summary>
        /// Refreshing a node with specific object by setting the datasource.
        /// </summary>
        /// <param name="nodeObject">Object to be retrieved and replaced the appropriate values.</param>
        /// <param name="includeChildren">Indicates whether include children of this node to refresh or not.</param>
        void RefreshNode(object nodeObject, bool includeChildren = false);
        /// <summary>
        /// Replaces the tree's data source. treeListSaveType chooses which tree state is kept
        /// across the reload.
        /// </summary>
        void Reload(ITreeViewCollection treeCollection, TreeListSaveStateType treeListSaveType);
        /// <summary>
        /// Begin update.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// End update.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// Refreshing top node selected object with specific object by setting the datasource.
        /// </summary>
        ///<remarks>If child node selected it will refresh parent node</remarks>
        void RefreshSelection();

        /// <summary>
        /// Refreshing node with specific object by setting the datasource (and descendants).
        /// </summary>
        /// <param name="includeChildNodes">Refresh including descendants</param>
        void RefreshSelection(bool includeChildNodes);
        /// <summary>
        /// Refreshing node with specific object by setting the datasource (and descendants).
        /// </summary>
        /// <param name="includeChildNodes">Refresh including descendants</param>
        void RefreshSelection(bool includeChildNodes, bool refreshParentNode);

        /// <summary>
        /// Deleting nodes without an event.
        /// </summary>
        void DeleteNodes();

        #region Personalize Tree Layout

        /// <summary>
        /// Save the state of the tree.
        /// for example: expansion status
        /// </summary>
        void SaveTreeListState();

        /// <summary>
        /// Load states that has been saved.
        /// </summary>
        void LoadTreeListState();

        #endregion Personalize Tree Layout

        /// <summary>
        /// Writes value into the named column of the focused node.
        /// </summary>
        void SetNodeCellData(string columnName, object value);

        /// <summary>
        /// Looks up a tree column by field name. What is returned when no column matches is up to
        /// the implementation.
        /// </summary>
        DevExpress.XtraTreeList.Columns.TreeListColumn GetColumnByFieldName(string columnFieldName);

        #endregion Public Methods
    }
}
