/*
 * Supplies the cell values and child rows for a SCADA module node in the product-detail tree view,
 * as the IVisitorTreeView implementation for IModuleScada. The tree asks GetCellValue for each
 * bound column and GetChildObjects when it expands the node. Edits passed to SetCellValue are
 * dropped, so the node is read-only.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorProductDetailScada : IVisitorTreeView<IModuleScada>
    {
        #region public methods
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IModuleScada target)
        {
            // Maps the column name to one property of the module, and only the five columns listed
            // here are supported.
            switch (dataFieldName)
            {
                case TreeViewConstants.ColumnName.TypeDisp:
                    return target.TypeDisp;
                case TreeViewConstants.ColumnName.SequenceNumber:
                    return target.SequenceNumber;
                case TreeViewConstants.ColumnName.Name:
                    return target.Name;
                case TreeViewConstants.ColumnName.Function:
                    return target.Function;
                case TreeViewConstants.ColumnName.Description:
                    return target.Description;
                default:
                    // Any other column name, null included, throws NotSupportedException, so this
                    // visitor must only be bound to the columns listed above.
                    throw new NotSupportedException(TreeViewConstants.ColumnName.SequenceNumber + dataFieldName + "' bestaat niet!");
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleScada target, object value)
        {
            // readonly
        }

        public System.Collections.IList GetChildObjects(TreeViewTypes type, IModuleScada target)
        {
            // Only the product view builds children for a module, from
            // TreeViewProductDetailsLibrary; any other view gets a fresh empty list, so the node
            // has no children there.
            if (type == TreeViewTypes.ProductView)
            {
                return TreeViewProductDetailsLibrary.GetVisitorFolder(target);
            }
            return new System.Collections.ArrayList();
        }

        public void GetCellError(string dataFieldName, IModuleScada target, ErrorInfo errorInfo)
        {
            // Error lookup is not supported for this node, and any call throws.
            throw new NotSupportedException();
        }

        #endregion public methods
    }
}
