/*
 * Base for tree-list column header buttons. It puts a subclass-supplied image and tooltip on one
 * column, hooks the first tree list it is given, and turns a mouse-up on that header image into a
 * HandleButtonClick call. Subclasses decide through IsExtendedColumn which columns react to
 * clicks. They may also supply cell values through TreeGetCellValueEventHandler, which is attached
 * to the view collection on setup and again by DoAfterTreeReload.
 */
namespace Fentavex.TypicalManager.Client.UserControls.ColumnHeaderButton {
    using DevExpress.Office.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using Interfaces.ColumnHeaderButton;
    using JetBrains.Annotations;
    using Common.UI.Events;
    using Common.UI.Interfaces;
    using Common.UI.Interfaces.TreeView;
    using Utils;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public abstract class TreeListColumnButtonBaseExtender : ITreeListColumnButtonBaseExtender {
        #region Fields

        /// <summary>
        /// Set by the first AddButton call; later calls keep using it, even when they pass another
        /// tree list.
        /// </summary>
        protected IFentavexTreeList TreeList;

        #endregion

        #region Properties
        protected abstract Bitmap Image { get;}
        #endregion

        #region Virtual Methods

        protected virtual string ToolTip => null;

        #endregion


        #region Interfaces

        void ITreeListColumnButtonBaseExtender.AddButton([NotNull] IFentavexTreeList treeList, [NotNull] ITreeViewCollection treeViewCollection, [NotNull]string columnName) {
            AddButton(treeList, treeViewCollection, columnName);
        }

        void ITreeListColumnButtonBaseExtender.DoAfterTreeReload([NotNull]ITreeViewCollection treeViewCollection) {
            DoAfterTreeReload(treeViewCollection);
        }

        #endregion

        private void AddButton(IFentavexTreeList treeList, ITreeViewCollection treeViewCollection,[NotNull]string columnName) {
            SetupTreeList(treeList);
            // The column is looked up on the stored TreeList, not on the treeList argument. If the
            // column is missing, the mouse hook stays in place but no image or cell handler is
            // added.
            var column = TreeList.Columns.SingleOrDefault(x => x.FieldName == columnName);
            if (column == null) {
                return;
            }
            column.Image = Image;
            column.ToolTip = ToolTip;
            treeViewCollection.OnCustomTreeGetCellValueEventHandler += TreeGetCellValueEventHandler;
        }

        private void DoAfterTreeReload(ITreeViewCollection treeViewCollection){
            // Each call adds one more subscription to the given collection.
            treeViewCollection.OnCustomTreeGetCellValueEventHandler += TreeGetCellValueEventHandler;
        }

        private void TreeListMouseUp(object sender, MouseEventArgs e) {
            var treeList = sender as IFentavexTreeList;
            if (treeList == null) {
                return;
            }

            var hitInfo = treeList.CalcHitInfo(e.Location);
            // The click must be in the column panel, on an extended column and inside the header
            // image.
            if (!IsColumnHeaderPosition(hitInfo) || !IsRefreshButtonPosition(hitInfo, e.Location)) {
                return;
            }

            HandleButtonClick(hitInfo.Column,e);

            // Marking the event handled stops the tree list's own header processing for this
            // click.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        protected abstract void HandleButtonClick(TreeListColumn column, MouseEventArgs e);
        protected abstract bool IsExtendedColumn(string columnFieldName);

        protected virtual void TreeGetCellValueEventHandler(object sender,CustomTreeGetCellValueEventArgs e){
        }

        private bool IsColumnHeaderPosition(TreeListHitInfo hitInfo)
            => hitInfo?.Column != null
                && hitInfo.InColumnPanel
                && IsExtendedColumn(hitInfo.Column.FieldName);

        /// <summary>
        /// The hit bounds are offset by the image bounds. Example: bounds at (50, 0) and an image
        /// at (4, 2, 16, 16) give the rectangle (54, 2, 16, 16).
        /// </summary>
        private bool IsRefreshButtonPosition(TreeListHitInfo hitInfo, Point point) {
            var columnBounds = hitInfo.Bounds;
            var imageBounds = hitInfo.Column.Image.GetImageBounds();
            var rectX = (int)Math.Round(columnBounds.X + imageBounds.X);
            var rectY = (int)Math.Round(columnBounds.Y + imageBounds.Y);

            var rect = new Rectangle(rectX, rectY, (int)Math.Round(imageBounds.Width), (int)Math.Round(imageBounds.Height));
            return rect.Contains(point);
        }

        private void SetupTreeList(IFentavexTreeList treeList) {
            if (TreeList != null) {
                return;
            }

            TreeList = treeList;
            SetEvents();
        }

        /// <summary>
        /// Runs once per instance, from SetupTreeList. An override that skips the base call loses
        /// click handling.
        /// </summary>
        protected virtual void SetEvents() {
            TreeList.MouseUp += TreeListMouseUp;
        }
    }
}
