/*
 * Packs a DevExpress grid row and the event that concerns it into one GridSource object. Each
 * ConvertToGridSource overload reads the event's RowHandle and fetches that row from the sender
 * view through ConvertGridSource. It then stores the event args on the matching property and
 * leaves the other two null. The row object is cast to each of the three interfaces, so one object
 * may fill several properties or none.
 */
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.PresentationLayer;


namespace Fentavex.TypicalManager.Client.Controllers.DataSource
{
    public class GridSource
    {
        public GridView GridView { get; set; }
        public IFentavexBase XpoObject { get; set; }
        public IModuleIo ModuleIo { get; set; }
        
        public IDtoDataSource DtoWrapper { get; set; }

        /// <summary>
        /// Casts DtoWrapper directly, so a DtoWrapper of another type throws InvalidCastException.
        /// </summary>
        public T GetWrapper<T>() where T: IDtoDataSource
        {
            return (T)DtoWrapper;
        }
        
        public CustomRowCellEditEventArgs RowCell { get; set; }
        public RowCellStyleEventArgs RowStyle { get; set; }

        public BeforeShowingGridEditorEventArgs GridEditor { get; set; }

        /// <summary>
        /// False when the row implements neither IDtoDataSource nor IFentavexBase, even though
        /// ConvertGridSource still returned an object for it.
        /// </summary>
        public bool HasRowData =>
            DtoWrapper != null ||
            XpoObject != null;
    }

    internal static class GridSourceConverter
    {
        internal static GridSource ConvertToGridSource(object gridViewObject, CustomRowCellEditEventArgs rowCell)
        {
            var gridSource = ConvertGridSource(gridViewObject, rowCell.RowHandle);
            if (gridSource == null)
                return null;

            gridSource.RowCell = rowCell;
            return gridSource;
        }

        public static GridSource ConvertToGridSource(object gridViewObject, RowCellStyleEventArgs rowStyle)
        {
            var gridSource = ConvertGridSource(gridViewObject, rowStyle.RowHandle);
            if (gridSource == null)
                return null;

            gridSource.RowStyle = rowStyle;
            return gridSource;
        }

        internal static GridSource ConvertToGridSource(object gridViewObject,
            BeforeShowingGridEditorEventArgs gridEditor)
        {
            var gridSource = ConvertGridSource(gridViewObject, gridEditor.RowHandle);
            if (gridSource == null)
                return null;

            gridSource.GridEditor = gridEditor;
            return gridSource;
        }

        /// <summary>
        /// Returns null when the sender is not a GridView or the handle yields no row, so callers
        /// get null rather than an empty GridSource.
        /// </summary>
        private static GridSource ConvertGridSource(object gridViewObject, int rowHandle)
        {
            var gridView = gridViewObject as GridView;
            var xpoObject = gridView?.GetRow(rowHandle);
            if (xpoObject == null)
                return null;

            return new GridSource
            {
                GridView = gridView,
                XpoObject = xpoObject as IFentavexBase,
                ModuleIo = xpoObject as IModuleIo,
                DtoWrapper = xpoObject as IDtoDataSource
            };
        }
    }
}
