/*
 * Supplies read-only cells and child rows for a product interface node in the product-detail tree
 * view. GetCellValue reads most columns straight from the interface, leaves the IO columns and
 * unknown names empty, and reports the project-selected checkbox as false. Children come from
 * TreeViewProductDetailsLibrary only in the product view. Edits are dropped and error lookup
 * throws.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    /// <summary>
    /// Class VisitorProductDetailSelectionProductInterface.
    /// </summary>
    internal class VisitorProductDetailSelectionProductInterface : IVisitorTreeView<ISelectionProductInterface>
    {
        #region public methods

        public void GetCellError(string dataFieldName, ISelectionProductInterface target, ErrorInfo errorInfo)
        {
            // Error lookup is not supported for this node, and any call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ISelectionProductInterface target)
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
                    return target.Function;
                case TreeViewConstants.ColumnName.IoLink:
                case TreeViewConstants.ColumnName.IoText:
                case TreeViewConstants.ColumnName.IoSymbolic:
                case TreeViewConstants.ColumnName.IoFunction:
                    // The four IO columns hold nothing for an interface row, so they read null
                    // instead of throwing.
                    return null;
                case TreeViewConstants.ColumnName.SequenceNumber:
                    return target.SequenceNumber;
                case TreeViewConstants.ColumnName.ProjectSelected:
                    {
                        // The checkbox always reads false here, and because SetCellValue does
                        // nothing, it cannot be ticked through this visitor.
                        return false;
                    }
                default:
                    // Unknown column names read null rather than throwing, so this node tolerates
                    // columns that are bound to the tree but not listed here.
                    return null;
            }
        }

        public System.Collections.IList GetChildObjects(TreeViewTypes type, ISelectionProductInterface target)
        {
            // Only the product view expands an interface into its children; other views get an
            // empty list.
            if (type == TreeViewTypes.ProductView)
            {
                return TreeViewProductDetailsLibrary.GetVisitorFolder(target);
            }
            return new System.Collections.ArrayList();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, ISelectionProductInterface target, object value)
        {
            // readonly
        }

        #endregion public methods
    }
}
