/*
 * Handles grid events for product interface property grids. Before an editor opens, it decides
 * from the row object whether the cell is read-only. For the unbound source column it supplies the
 * display name of the row's source selection product interface. For custom row cell edits it
 * builds an unbound string GridField and adds a relation image for attributes that have a
 * relation. Rows of unexpected types leave the event arguments untouched.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Properties;
using ISelectionProductInterface = Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ISelectionProductInterface;
using ISelectionProductInterfaceAttribute = Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ISelectionProductInterfaceAttribute;
using ISelectionTypicalElectrical = Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical;

namespace Fentavex.TypicalManager.Client.Helpers
{
    internal class ProductInterfacePropertiesControllerHelper : IProductInterfacePropertiesControllerHelper
    {

        void IProductInterfacePropertiesControllerHelper.DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            var view = sender as GridView;
            // Senders other than a GridView are ignored.
            if (view == null) return;

            // Columns are recognised by nameof of interface members, so a column bound under any
            // other field name keeps its default read-only state.
            var isFunctionMatchColumn = e.Column.FieldName == nameof(ISelectionProductInterface.FunctionMatch);
            var isTagIdColumn = e.Column.FieldName == nameof(ISelectionProductInterface.TagId);
            var isNewTemplateColumn = e.Column.FieldName == nameof(ISelectionTypicalElectrical.NewTemplate);

            if (e.Column.FieldName == nameof(ISelectionProductInterfaceAttribute.Inherit))
            {
                var selectionProductInterfaceAttribute = view.GetRow(e.RowHandle) as ISelectionProductInterfaceAttribute;
                if (selectionProductInterfaceAttribute != null)
                {
                    // Inherit can be edited only while the attribute reports IsEditable.
                    e.ReadOnly = !selectionProductInterfaceAttribute.IsEditable;
                }
            }
            else if (isFunctionMatchColumn || isTagIdColumn)
            {
                var selectionProductInterface = view.GetRow(e.RowHandle) as ISelectionProductInterface;
                if (selectionProductInterface != null)
                {
                    // FunctionMatch and TagId are locked once the interface has a source, and stay
                    // editable only on interfaces without one.
                    e.ReadOnly = selectionProductInterface.SourceSelectionProductInterface != null;
                }
            }
            else if (isNewTemplateColumn)
            {
                var selectionTypicalElectrical = view.GetRow(e.RowHandle) as ISelectionTypicalElectrical;
                if (selectionTypicalElectrical != null)
                {
                    // NewTemplate read-only state mirrors IsNewTemplateEditable.
                    e.ReadOnly = !selectionTypicalElectrical.IsNewTemplateEditable;
                }
            }
        }

        void IProductInterfacePropertiesControllerHelper.DoSetCustomSourceData(object sender, CustomColumnDataEventArgs e)
        {
            // Only read requests for the "Unbound_SOURCE" column are served; set requests return
            // early, so edits to that column are not stored.
            if (!e.IsGetData || e.Column.FieldName != "Unbound_SOURCE") return;

            // The casts use the concrete classes, so a row that implements the interfaces through
            // another class gets a null value.
            var selectionProductInterface = e.Row as SelectionProductInterface;
            if (selectionProductInterface != null)
            {
                // An interface row shows its own source, while an attribute row shows the
                // interface owning its Source. Example: an attribute whose Source is null ends
                // with null.
                selectionProductInterface = selectionProductInterface.SourceSelectionProductInterface;
            }
            else
            {
                var selectionProductInterfaceAttribute = e.Row as SelectionProductInterfaceAttribute;
                if (selectionProductInterfaceAttribute != null)
                {
                    selectionProductInterface = selectionProductInterfaceAttribute.Source?.SelectionProductInterface;
                }
            }
            // A null interface leaves the cell value null, which shows as an empty cell.
            e.Value = selectionProductInterface?.DisplayNameEnhanced();
        }

        GridField IProductInterfacePropertiesControllerHelper.DoGetCellValueType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            var gridField = new GridField();

            var fentavexBaseAttribute = fentavexBase as SelectionProductInterfaceAttribute;

            // The relation image is drawn at the far edge of the cell, only for attributes with
            // HasRelation.
            if (fentavexBaseAttribute != null && fentavexBaseAttribute.HasRelation)
            {
                gridField.ContextImage = Resources.HasRelation;
                gridField.ContextImageAlignment = DevExpress.XtraEditors.ContextImageAlignment.Far;
            }

            // Every call yields an unbound string field, whatever type fentavexBase has.
            gridField.DisplayType = GridFieldDisplayFieldType.Unbound;
            gridField.FieldType = typeof(string);

            return gridField;
        }
    }
}
