/*
 * Extends the DevExpress tree list with rules for nodes whose business entity is new, counted
 * locks around filtering, and focus handling after filtering. Focusing a node first validates a
 * new item being left; newly focused new items are recorded in a list that keeps them visible
 * through filtering and lets Escape delete them. Filtering is deferred by a lock counter raised in
 * BeginUpdate, BeginLoadState, expanding and collapsing, and runs when EndUpdate brings the count
 * back to zero. After each filter pass the focused node, selection and scroll offset are put back,
 * and a pending restore may finish later in PostEditor.
 */
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes;

namespace Fentavex.TypicalManager.Client.Components.Treelist
{
    public class FentavexTreeList : TreeList, IFentavexTreeList
    {
        /// <summary>
        /// Compared with the focused node's Id after filtering; a match defers focus restoration to
        /// PostEditor.
        /// </summary>
        private const int NewItemNodeId = -100000;

        /// <summary>
        /// Nesting counter; while non-zero, ApplyFilter and FilterNodes do nothing.
        /// </summary>
        private int fLockFilter;
        /// <summary>
        /// Nesting counter for BeginLoadState/EndLoadState; while non-zero, focus changes are
        /// refused.
        /// </summary>
        private int fLockLoadState;
        /// <summary>
        /// Set for the duration of FilterNodes; it stops re-entry and keeps lock changes made
        /// during filtering from altering fLockFilter.
        /// </summary>
        private bool fIsFilteringInProgress;
        /// <summary>
        /// Nodes of new entities that received focus; ApplyFilter keeps them visible, Escape
        /// deletes those still new, and each FilterNodes run clears the list.
        /// </summary>
        private readonly List<FentavexNode> fFentavexNodesToIgnore;
        /// <summary>
        /// Set by SetFocusedNodeAfterFilter and consumed or cleared by the next PostEditor call.
        /// </summary>
        private bool fRestoreFocusedNode;
        /// <summary>
        /// Stops PostEditor from re-entering itself while base.PostEditor or the focus restore is
        /// running.
        /// </summary>
        private bool fPostEditorLock;
        /// <summary>
        /// Makes ApplyDefaultSettings run once, whether OnLoaded or a layout restore reaches it
        /// first.
        /// </summary>
        private bool fDefaultSettingsApplied;

        public FentavexTreeList()
        {
            fFentavexNodesToIgnore = new List<FentavexNode>();
            BeforeFocusNode += FentavexTreeList_BeforeFocusNode;
            BeforeExpand += FentavexTreeList_BeforeExpand;
            AfterExpand += FentavexTreeList_AfterExpand;
            BeforeCollapse += FentavexTreeList_BeforeCollapse;
            AfterCollapse += FentavexTreeList_AfterCollapse;
        }

        /// <summary>
        /// False while ForceValidateFocusedNode runs with throwException false; true otherwise once
        /// defaults are applied.
        /// </summary>
        public bool AllowSave { get; private set; }

        private bool IsLoadingState => fLockLoadState != 0;

        public bool IsEditing => ActiveEditor != null;

        #region EVENTS

        private void FentavexTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // Entity of the node being left, used below to decide whether leaving it must be
            // validated first.
            var businessEntity = GetBusinessEntityByNode(e.OldNode);
            if (IsLoadingState)
            {
                e.CanFocus = false;
                return;
            }

            if (IsUnboundLoad && !IsLoadingState)
            {
                e.CanFocus = false;
                return;
            }

            // Leaving is allowed when the old node has no entity, is not new, or passes
            // validation; validation errors then go through the InvalidNodeException path.
            if (businessEntity == null || !IsNewItem(businessEntity) || ForceValidateFocusedNode(e.OldNode, true))
            {
                businessEntity = GetBusinessEntityByNode(e.Node);
                // If the entity is null, IsNewItem is false and nothing is recorded.
                if (IsNewItem(businessEntity))
                {
                    // Matching by global id keeps one entry per entity when the same new item is
                    // focused again.
                    if (fFentavexNodesToIgnore.Exists(x => x.Guid == businessEntity.GetGlobalId()))
                    {
                        return;
                    }

                    fFentavexNodesToIgnore.Add(new FentavexNode(businessEntity, e.Node));
                }
            }
            else
            {
                e.CanFocus = false;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                ServiceLocator.Get<Interface.BusinessLayer.Service.IDataService>().CancelAll();

                for (var i = fFentavexNodesToIgnore.Count - 1; i >= 0; i--)
                {
                    var fentavexNode = fFentavexNodesToIgnore[i];
                    // IsNew is read from the entity after CancelAll, so only items still new are
                    // deleted; entries are not removed here and stay until the next FilterNodes
                    // clears the list.
                    if (fentavexNode.IsNew)
                    {
                        DeleteNode(fentavexNode.Node);
                    }
                }
            }

            // The base handler still runs for Escape, after the data is cancelled and nodes
            // deleted.
            base.OnKeyDown(e);
        }

        #endregion EVENTS

        protected internal bool ValidateFocusedNode()
        {
            return CheckValidateFocusNode();
        }

        protected override string GetColumnError(TreeListColumn column, TreeListNode node)
        {
            // Prevent displaying double error indication (image and borderline). Indications must remain only for an
            // editing node
            if (node == null || !node.Focused)
            {
                return string.Empty;
            }

            return base.GetColumnError(column, node);
        }

        /// <summary>
        /// Raises ValidateNode for the given node and returns whether focus or collapse may
        /// proceed; a null node always passes. With throwException true, an invalid node whose
        /// focused data is not modified throws a WarningException that is routed to
        /// InvalidNodeException, where ExceptionMode Ignore turns the result into true. A valid
        /// node ends the current edit.
        /// </summary>
        protected internal bool ForceValidateFocusedNode(TreeListNode focusedNode, bool throwException)
        {
            if (focusedNode == null)
            {
                return true;
            }

            // AllowSave reflects throwException only during this call; the outer finally sets it
            // back to true.
            AllowSave = throwException;

            try
            {
                var e = new ValidateNodeEventArgs(focusedNode);
                RaiseValidateNode(e);
                if (!e.Valid && throwException && !IsFocusedNodeDataModified)
                {
                    throw new WarningException(e.ErrorText);
                }

                if (e.Valid)
                {
                    EndCurrentEdit();
                }

                return e.Valid;
            }
            catch (Exception ex)
            {
                try
                {
                    // The message shown is the validation error text followed by the tree list's
                    // localized invalid-node text.
                    var e = new InvalidNodeExceptionEventArgs(ex, ex.Message + TreeListLocalizer.Active
                        .GetLocalizedString(TreeListStringId.InvalidNodeExceptionText), FocusedNode);
                    RaiseInvalidNodeException(e);
                    if (e.ExceptionMode == DevExpress.XtraEditors.Controls.ExceptionMode.Ignore)
                    {
                        return true;
                    }

                    return false;
                }
                catch (global::DevExpress.Utils.HideException)
                {
                    return false;
                }
                finally
                {
                    // Row info is refreshed on every failure path, whatever the handler decided.
                    RefreshRowsInfo();
                }
            }
            finally
            {
                AllowSave = true;
            }
        }

        // Creates custom tree list handler
        protected override TreeListHandler CreateHandler()
        {
            // The custom handler supplies TMNodeDraggingState for node dragging.
            return new TMTreeListHandler(this);
        }

        #region Filter

        protected override void ApplyFilter(TreeListNode node, ref bool expandByFilter)
        {
            // While locked, node visibility is left as it is and nothing is expanded.
            if (fLockFilter != 0)
            {
                expandByFilter = false;
                return;
            }

            var businessEntity = GetDataRecordByNode(node);
            var folder = businessEntity as VisitorFolder;

            // A hidden folder stays hidden even when no filter is active.
            if (folder != null && !folder.ShowFolder)
            {
                node.Visible = false;
                expandByFilter = false;
                return;
            }

            // With no active filter and no find criteria, every node except hidden folders is
            // shown.
            if (!IsFilterNodesRequired())
            {
                node.Visible = true;
                expandByFilter = false;
                return;
            }

            var fentavexBase = businessEntity as IFentavexBase;
            if (fentavexBase != null)
            {
                // New items and recorded new-item nodes stay visible so a row being entered is not
                // filtered away.
                if (IsNewItem(fentavexBase) || fFentavexNodesToIgnore.Exists(x => x.Guid == fentavexBase.GetGlobalId()))
                {
                    node.Visible = true;
                    expandByFilter = false;
                    return;
                }
            }

            base.ApplyFilter(node, ref expandByFilter);
        }

        internal bool CanNodeBeVisible(TreeListNode node)
        {
            // Applies the same folder rule as ApplyFilter; any non-folder node may be visible.
            var folder = GetDataRecordByNode(node) as VisitorFolder;
            return folder == null || folder.ShowFolder;
        }

        #endregion

        #region Utility

        internal T GetObjectByNode<T>(TreeListNode node) where T : class
        {
            return node != null ? GetDataRecordByNode(node) as T : null;
        }

        internal IFentavexBase GetBusinessEntityByNode(TreeListNode node)
        {
            return node != null ? GetDataRecordByNode(node) as IFentavexBase : null;
        }

        internal bool IsNewItemNode(TreeListNode node)
        {
            return IsNewItem(GetBusinessEntityByNode(node));
        }

        private static bool IsNewItem(IFentavexBase entityBase)
        {
            return entityBase != null && entityBase.IsNew;
        }

        protected override void OnActiveFilterCriteriaChanged()
        {
            // Outside deserialization, or when the filter is enabled, the base behaviour applies.
            if (ActiveFilterEnabled || !IsDeserializing)
            {
                base.OnActiveFilterCriteriaChanged();
                return;
            }

            // While deserializing a disabled filter, the helper is reset and filter info rebuilt
            // without the base reaction to the change.
            FilterHelper.Reset();
            UpdateFilterInfo();
            UpdateActiveFilterInfo(OptionsFilter.AllowColumnMRUFilterList);
        }

        #endregion

        #region Filter nodes

        /// <summary>
        /// Each BeginUpdate adds a filter lock level, so nested update blocks filter once, at the
        /// outermost EndUpdate.
        /// </summary>
        public override void BeginUpdate()
        {
            BeginLockFilter();
            base.BeginUpdate();
        }

        public override void EndUpdate()
        {
            // Filtering runs before base.EndUpdate, while the control is still inside its own
            // update block.
            EndLockFilter();
            base.EndUpdate();
        }

        public override void CancelUpdate()
        {
            // Drops one filter lock level without filtering; the zero check keeps the counter from
            // going negative.
            base.CancelUpdate();

            if (fLockFilter == 0)
            {
                return;
            }

            --fLockFilter;
        }

        private void BeginLockFilter()
        {
            // Skipped during filtering, and EndLockFilter is skipped too, so lock calls made
            // inside FilterNodes stay balanced.
            if (!fIsFilteringInProgress)
            {
                ++fLockFilter;
            }
        }

        private void EndLockFilter(bool filterNodes = true)
        {
            if (fIsFilteringInProgress)
            {
                return;
            }

            if (fLockFilter == 0)
            {
                return;
            }

            // The counter is decremented whether or not filterNodes is set; only a caller passing
            // true, as EndUpdate does, triggers FilterNodes on reaching zero.
            if (--fLockFilter == 0 & filterNodes)
            {
                FilterNodes(Nodes);
            }
        }

        public override void FilterNodes(TreeListNodes nodes)
        {
            if (fLockFilter != 0 || fIsFilteringInProgress)
            {
                return;
            }

            fFentavexNodesToIgnore.Clear();
            fIsFilteringInProgress = true;
            var originalFocusedNode = FocusedNode;
            // Distance of the focused row from the top row; with focused index 12 and top index 10
            // the offset is 2.
            var topVisibleNodeOffset = GetVisibleIndexByNode(FocusedNode) - TopVisibleNodeIndex;

            try
            {
                // base.BeginUpdate is used instead of the override so the filter lock counter
                // stays unchanged during filtering.
                base.BeginUpdate();
                base.FilterNodes(nodes);
            }
            finally
            {
                SetFocusedNodeAfterFilter(originalFocusedNode);
                RaiseFocusedNodeChangedAfterFilter(originalFocusedNode);
                // Keeps the focused row at the same distance from the top; if it is now at index
                // 30 with offset 2, the top row becomes 28.
                TopVisibleNodeIndex = GetVisibleIndexByNode(FocusedNode) - topVisibleNodeOffset;
                fIsFilteringInProgress = false;
                base.EndUpdate();
            }
        }

        private void SetFocusedNodeAfterFilter(TreeListNode originalFocusedNode)
        {
            // For the NewItemNodeId node, focus is left alone here and restored on the next
            // PostEditor.
            if (originalFocusedNode?.Id == NewItemNodeId)
            {
                fRestoreFocusedNode = true;
                return;
            }

            if (originalFocusedNode?.Id != FocusedNode?.Id)
            {
                // base.SetFocusedNode is called instead of the override, so the existing selection
                // is not cleared.
                base.SetFocusedNode(originalFocusedNode);
                return;
            }

            if (FocusedNode == null)
            {
                SetFocusOnFirstVisibleNode();
            }
        }

        private void RaiseFocusedNodeChangedAfterFilter(TreeListNode originalFocusedNode)
        {
            // When the focused node became hidden and no visible node remains, listeners are told
            // focus moved from the original node to nothing.
            if (FocusedNode?.Visible == false && GetNodeByVisibleIndex(0) == null)
            {
                RaiseFocusedNodeChanged(originalFocusedNode, null);
                return;
            }

            // A focused node outside the selection is selected again through the override and a
            // focus change is raised.
            if (FocusedNode != null && !Selection.Contains(FocusedNode))
            {
                SetFocusedNode(FocusedNode);
                RaiseFocusedNodeChanged(null, FocusedNode);
            }
        }

        #endregion

        #region Restore focused node

        protected override void PostEditor(bool causeValidation)
        {
            if (fPostEditorLock)
            {
                return;
            }

            try
            {
                fPostEditorLock = true;
                base.PostEditor(causeValidation);
                // The pending restore applies only when focus sits on the auto-filter row; in
                // every other case the finally block drops it.
                if (!fRestoreFocusedNode || FocusedNode != AutoFilterNode)
                {
                    return;
                }

                fRestoreFocusedNode = false;
                RestoreFocusedNode();
                // Focus returns to the auto-filter row after RestoreFocusedNode moved it, so
                // editing the filter row can continue.
                SetFocusedNode(AutoFilterNode);
            }
            finally
            {
                fRestoreFocusedNode = false;
                fPostEditorLock = false;
            }
        }

        private void RestoreFocusedNode()
        {
            try
            {
                // The lock is released with EndLockFilter(false), so focus changes made here do
                // not trigger a filter pass.
                BeginLockFilter();
                var visibleSelection = Selection.Where(node => node.Visible).ToList();
                if (FocusedNode != null && visibleSelection.Any() && !visibleSelection.Contains(FocusedNode))
                {
                    // Moves focus to the first visible selected node when the current focus is not
                    // among them.
                    FocusedNode = visibleSelection.FirstOrDefault();
                }
                else
                {
                    SetFocusOnFirstVisibleNode();
                }
            }
            finally
            {
                EndLockFilter(false);
            }
        }

        public void SetFocusOnFirstVisibleNode()
        {
            // With no nodes or no visible nodes nothing is focused and the current focus is kept.
            if (Nodes == null || Nodes.Count == 0 || VisibleNodesCount == 0)
            {
                return;
            }

            var node = GetNodeByVisibleIndex(0);
            SetFocusedNode(node);
        }

        public override int SetFocusedNode(TreeListNode node)
        {
            var result = base.SetFocusedNode(node);
            // Selection is reset to the newly focused node alone, or left empty when node is null.
            Selection.Clear();
            if (node != null)
            {
                SelectNode(node);
            }

            return result;
        }

        #endregion

        public void BeginLoadState()
        {
            // Also takes an update and filter lock, so EndLoadState's EndUpdate performs the
            // deferred filter.
            BeginUpdate();
            ++fLockLoadState;
        }

        /// <summary>
        /// Should be used instead of the default EndUpdate method if nodes were changed with using the BeginLoadState
        /// method
        /// </summary>
        public void EndLoadState()
        {
            --fLockLoadState;

            // While disposing, only the load counter is decremented and the update started in
            // BeginLoadState is not ended.
            if (Disposing)
            {
                return;
            }

            EndUpdate();
        }

        private bool IsFilterNodesRequired()
        {
            // Parsed as (ActiveFilterInfo set and enabled) or find criteria present; find-panel
            // text alone makes filtering required.
            return ActiveFilterInfo != null && ActiveFilterEnabled || FindFilterCriteria != null;
        }

        internal void RefreshChildNodes(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }

            var isFocusedNode = node == FocusedNode;
            // Expanded state is saved in extended form before the data reset and reloaded in the
            // finally block afterwards.
            var treeListHelperService = ServiceLocator.Get<ITreeListHelper>();
            treeListHelperService.SetTreeListHelperSaveStateType(this, TreeListSaveStateType.ExtendExpandedState);
            treeListHelperService.SaveState();

            try
            {
                BeginLockFilter();

                var treeListData = Data as DevExpress.XtraTreeList.Data.TreeListVirtualData;
                if (treeListData != null)
                {
                    // node.Id is used as a position in the enumerated data list, so an Id of 5
                    // needs at least 6 entries; otherwise nothing is reset.
                    var businessEntity = treeListData.DataList.Count > node.Id
                        ? treeListData.DataList.EnumerateAll().ElementAt(node.Id)
                        : null;

                    if (businessEntity != null)
                    {
                        // A Reset notification with index -1 makes the tree list rebuild the nodes
                        // of that entity.
                        OnDataListChanged(businessEntity, new ListChangedEventArgs(ListChangedType.Reset, -1, -1));
                    }
                }

                // If the reset gave the focused node a different Id, focus is moved back to the
                // refreshed node.
                if (isFocusedNode && node.Id != FocusedNode.Id)
                {
                    SetFocusedNode(node);
                }
            }
            finally
            {
                EndLockFilter(false);
                treeListHelperService.LoadState();
            }
        }

        protected override void RestoreLayoutCore(XtraSerializer serializer, object path,
            DevExpress.Utils.OptionsLayoutBase options)
        {
            // Skipping restore while disposing also skips applying the default settings.
            if (Disposing)
            {
                return;
            }

            base.RestoreLayoutCore(serializer, path, options);
            ApplyDefaultSettings();
        }

        protected override void OnLoaded()
        {
            // Dynamic loading is turned off before base.OnLoaded runs, and again in
            // ApplyDefaultSettings.
            EnableDynamicLoading = false;
            base.OnLoaded();
            ApplyDefaultSettings();
        }

        private void ApplyDefaultSettings()
        {
            if (fDefaultSettingsApplied)
            {
                return;
            }

            OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            OptionsFind.AllowFindPanel = true;
            EnableDynamicLoading = false;
            OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
            OptionsView.ShowIndentAsRowStyle = true;
            OptionsBehavior.AllowExpandOnDblClick = false;
            OptionsBehavior.AutoNodeHeight = false;
            AllowSave = true;
            fDefaultSettingsApplied = true;
        }

        #region Event Handlers

        private void FentavexTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Expanding holds a filter lock until AfterExpand, which releases it without
            // filtering, so expanding never triggers a filter pass.
            BeginLockFilter();
        }

        private void FentavexTreeList_AfterExpand(object sender, NodeEventArgs e)
        {
            EndLockFilter(false);
        }

        private void FentavexTreeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // Collapsing a node other than the focused one first validates that node; a failed
            // validation cancels the collapse and takes no lock.
            if (e.Node != FocusedNode)
            {
                e.CanCollapse = ForceValidateFocusedNode(e.Node, false);
                if (!e.CanCollapse)
                {
                    return;
                }
            }

            BeginLockFilter();
        }

        private void FentavexTreeList_AfterCollapse(object sender, NodeEventArgs e)
        {
            EndLockFilter(false);
        }

        #endregion Event Handlers

        #region IFentavexTreeList Implementation

        /// <summary>
        /// The interface events and members below forward directly to the inherited TreeList
        /// members.
        /// </summary>
        event CustomColumnDisplayTextEventHandler IFentavexTreeList.CustomColumnDisplayText
        {
            add => CustomColumnDisplayText += value;
            remove => CustomColumnDisplayText -= value;
        }

        event MouseEventHandler IFentavexTreeList.MouseUp
        {
            add => MouseUp += value;
            remove => MouseUp -= value;
        }

        event EventHandler IFentavexTreeList.ColumnFilterChanged
        {
            add => ColumnFilterChanged += value;
            remove => ColumnFilterChanged -= value;
        }

        event GetCustomNodeCellEditEventHandler IFentavexTreeList.CustomNodeCellEdit
        {
            add => CustomNodeCellEdit += value;
            remove => CustomNodeCellEdit -= value;
        }

        TreeListColumnCollection IFentavexTreeList.Columns => Columns;

        TreeListNodes IFentavexTreeList.Nodes => Nodes;

        bool IFentavexTreeList.Visible { get => Visible; }

        DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator IFentavexTreeList.NodesIterator => NodesIterator;
        DevExpress.Utils.ToolTipController IFentavexTreeList.ToolTipController => ToolTipController;

        TreeListHitInfo IFentavexTreeList.CalcHitInfo(Point point)
        {
            return CalcHitInfo(point);
        }

        object IFentavexTreeList.GetFocusedRow()
        {
            return GetFocusedRow();
        }

        #endregion
    }

    /// <summary>
    /// Pairs a new-item entity with its tree node; Guid and IsNew are read from the entity on each
    /// access, so they follow later changes.
    /// </summary>
    public class FentavexNode
    {
        private readonly IFentavexBase fFentavexBase;

        public FentavexNode(IFentavexBase businessEntity, TreeListNode node)
        {
            Node = node;
            fFentavexBase = businessEntity;
        }

        public Guid Guid => fFentavexBase.GetGlobalId();

        public bool IsNew => fFentavexBase.IsNew;

        public TreeListNode Node { get; }
    }
}
