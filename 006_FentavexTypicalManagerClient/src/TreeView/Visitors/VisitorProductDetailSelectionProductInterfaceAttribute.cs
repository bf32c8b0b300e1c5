/*
 * Supplies read-only cells for an interface attribute row in the product-detail tree view. An
 * attribute shows its type, name, description and sequence number. Every other column, including
 * unknown names, reads null, except the checkbox, which reads false. Attributes never have
 * children, edits are dropped, and error lookup throws.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    /// <summary>
    /// Class VisitorProductDetailSelectionProductInterfaceAttribute.
    /// </summary>
    internal class VisitorProductDetailSelectionProductInterfaceAttribute : IVisitorTreeView<ISelectionProductInterfaceAttribute>
    {
        #region public methods

        public void GetCellError(string dataFieldName, ISelectionProductInterfaceAttribute target, ErrorInfo errorInfo)
        {
            // Error lookup is not supported for attributes, and any call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ISelectionProductInterfaceAttribute target)
        {
            switch (dataFieldName)
            {
                case TreeViewConstants.ColumnName.TypeDisp:
                    return target.TypeDisp;
                case TreeViewConstants.ColumnName.Name:
                    return target.Name;
                case TreeViewConstants.ColumnName.Description:
                    return target.Description;
                case TreeViewConstants.ColumnName.Function:
                // Function is grouped with the IO columns here, so an attribute row shows no
                // function. The interface visitor, by contrast, returns target.Function for this
                // column.
                case TreeViewConstants.ColumnName.IoLink:
                case TreeViewConstants.ColumnName.IoText:
                case TreeViewConstants.ColumnName.IoSymbolic:
                case TreeViewConstants.ColumnName.IoFunction:

                    return null;
                case TreeViewConstants.ColumnName.SequenceNumber:
                    return target.SequenceNumber;
                case TreeViewConstants.ColumnName.ProjectSelected:
                    {
                        // The project-selected checkbox always reads false for an attribute.
                        return false;
                    }
                    
                default:
                    // Unknown column names read null instead of throwing.
                    return null;
            }
        }

        /// <summary>
        /// A new empty list is returned whatever the view type, so attributes are always leaves.
        /// </summary>
        public System.Collections.IList GetChildObjects(TreeViewTypes type, ISelectionProductInterfaceAttribute target)
        {
            // no children in View productDetail
            return new System.Collections.ArrayList();
        }

        /// <summary>
        /// Edits are dropped without being stored.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, ISelectionProductInterfaceAttribute target, object value)
        {
            // readonly
        }

        #endregion public methods
    }
}
