/*
 * Fills an unbound "UnboundInUse" tree-list column with each row's in-use state and caches the
 * results by GlobalId. Cell reads return a cached value, or null when nothing is cached, unless a
 * refresh is running. A refresh starts from the header button or from a filter change on that
 * column. It walks the visible nodes under a cancelable progress dialog and fills the cache, and
 * then the tree list redraws. fGetDataInProgress is true only during that walk, so cell reads made
 * meanwhile may also compute values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.UserControls.ColumnHeaderButton
{
    public class TreeListColumnRefreshInUseExtender : TreeListColumnButtonBaseExtender, ITreeListColumnRefreshInUseExtender
    {
        #region Attributes

        /// <summary>
        /// True only inside DoRefreshOperation, which lets plain cell reads compute and cache
        /// values.
        /// </summary>
        private bool fGetDataInProgress;
        /// <summary>
        /// Keyed by GlobalId; a null value means "not applicable" and is cached like any other
        /// value, so it is not computed again.
        /// </summary>
        private readonly Dictionary<Guid, bool?> fInUseDictionary = new Dictionary<Guid, bool?>();
        /// <summary>
        /// Set by the dialog's cancel callback and checked before each item; it is reset at the
        /// start of every refresh.
        /// </summary>
        private bool fRefreshActionCanceled = false;

        #endregion

        #region Properties

        private string ColumnFieldName
        {
            get { return "UnboundInUse"; }
        }

        protected override Bitmap Image
        {
            get { return Resources.Update_in_use; }
        }

        #endregion

        #region Methodes

        protected override void TreeGetCellValueEventHandler(object sender, CustomTreeGetCellValueEventArgs e)
        {
            if (e.DataFieldName != ColumnFieldName ||
                !(e.Target is ILibraryProduct item))
            {
                return;
            }

            // Not forced: outside a refresh, an uncached product shows null rather than querying
            // InUse.
            e.CellValue = GetInUse(item);
            e.IsHandled = true;
        }

        protected override void HandleButtonClick(TreeListColumn column, MouseEventArgs e)
        {
            // Clearing is needed because GetInUse returns cached entries even when forced, so
            // without it old values would survive.
            fInUseDictionary.Clear();
            
            DoRefreshOperation(TreeList.GetAllVisibleNodes(), (node) =>
            {
                GetInUse(node.TreeList.GetDataRecordByNode(node), true);
            });

            // The cell refresh is wrapped in BeginSort and EndSort so that sorting is applied
            // again to the new values.
            TreeList.BeginSort();
            TreeList.RefreshColumnCells(column);
            TreeList.EndSort();

            // Marks the click as handled so the tree list does no default header-click processing.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        protected override bool IsExtendedColumn(string columnFieldName)
        {
            return columnFieldName == ColumnFieldName;
        }

        protected override void SetEvents()
        {
            base.SetEvents();
            TreeList.CustomNodeCellEdit += CustomNodeCellEdit;
            TreeList.ColumnFilterChanged += ColumnFilterChanged;
        }

        private void DoRefreshOperation<T>(IList<T> collection, Action<T> refreshAction)
        {
            try
            {
                fGetDataInProgress = true;
                fRefreshActionCanceled = false;
                DialogProgressController.Instance.ShowFormWithCancel(WaitAction.GetPrefixesAction, OnCancelRefreshOperation);

                int allCount = collection.Count;
                int currentCount = 0;
                foreach (T item in collection)
                {
                    if (fRefreshActionCanceled)
                    {
                        // The return still runs the finally block, so the dialog closes and the
                        // flag resets; items already processed stay cached.
                        return;
                    }

                    refreshAction.Invoke(item);
                    // Progress counts items already done, so after the third of ten it reports 3
                    // of 10.
                    DialogProgressController.Instance.SetText(++currentCount, allCount, WaitAction.GetPrefixesAction, Properties.Resources.GetString("Caption_InUseData"));
                }
            }
            finally
            {
                DialogProgressController.Instance.CloseForm();
                fGetDataInProgress = false;
            }
        }

        private void CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Styles only this column's check editor; other columns and editor types are left
            // untouched.
            if (e.Column.FieldName != ColumnFieldName || !(e.RepositoryItem is RepositoryItemFentavexCheckEdit repositoryItem))
            {
                return;
            }

            e.Column.FilterMode = ColumnFilterMode.Value;
            repositoryItem.CheckBoxOptions.Style = CheckBoxStyle.SvgToggle3;
            repositoryItem.ImageOptions.ImageChecked = Resources.Lock_Closed_16;
            repositoryItem.ImageOptions.ImageUnchecked = Resources.Lock_Open_16;
            // Three images cover the checked, unchecked and grayed states of the nullable value.
            repositoryItem.ImageOptions.ImageGrayed = Resources.minus_black_16;
        }

        private void ColumnFilterChanged(object sender, EventArgs e)
        {
            // Single throws unless exactly one column has this field name.
            TreeListColumn column = TreeList.Columns.Single(c => c.FieldName == ColumnFieldName);
            if (column.FilterInfo.IsEmpty)
            {
                return;
            }
            List<TreeListNode> unboundInUseNodes = TreeList.GetAllVisibleNodes();

            // The cache is not cleared here, so only nodes that have no entry yet are computed.
            DoRefreshOperation(unboundInUseNodes, (node) =>
            {
                GetInUse(node.TreeList.GetDataRecordByNode(node), true);
            });

            // Rebinds so that the filter is evaluated against the newly filled values.
            TreeList.RefreshDataSource();
        }

        private bool? GetInUse(object rowObject, bool isForced = false)
        {
            switch (rowObject)
            {
                case IAttributeBase attribute:
                    return GetInUse(attribute.GlobalId, () => new bool?(attribute.InUse), isForced);
                case IModuleBase module:
                    return GetInUse(module.GlobalId, () => new bool?(module.InUse), isForced);
                case ITypicalBase typical:
                    return GetInUse(typical.GlobalId, () => new bool?(typical.InUse), isForced);
                case IValueSet valueSet:
                    return GetInUse(valueSet.GlobalId, () => new bool?(valueSet.InUse), isForced);
                case IAttributeLookUpItemList lookUpItemList:
                    return GetInUse(lookUpItemList.GlobalId, () => new bool?(lookUpItemList.InUse), isForced);
                case ILibraryProduct product:
                    // Non-root products yield null, which is cached, so they never show a true or
                    // false state.
                    return GetInUse(product.GlobalId, () => product.IsRoot ? new bool?(product.InUse) : null, isForced);
                default:
                    // Any other record type throws, and during a refresh this ends the walk early,
                    // although the finally block still closes the dialog.
                    throw new NotSupportedException();
            }
        }

        private bool? GetInUse(Guid itemId, Func<bool?> isInUse, bool isForced)
        {
            if (fInUseDictionary.TryGetValue(itemId, out bool? inUse))
            {
                return inUse;
            }

            // An uncached value read outside a refresh and without forcing gives null and is not
            // stored, so a later refresh can still compute it.
            if (!fGetDataInProgress && !isForced)
            {
                return null;
            }

            bool? newInUse = isInUse();
            // Add cannot collide, because the lookup above has just missed for this id.
            fInUseDictionary.Add(itemId, newInUse);
            return newInUse;
        }

        #endregion

        #region Events

        private void OnCancelRefreshOperation(object sender, EventArgs e)
        {
            if (e is CancelStatusEventArgs cancelEvent)
            {
                // Reports the cancel back to the dialog; the loop stops only at its next check, so
                // the current item still finishes.
                cancelEvent.Status = CancelStatus.Canceled;
            }

            fRefreshActionCanceled = true;
        }
        #endregion
    }
}
