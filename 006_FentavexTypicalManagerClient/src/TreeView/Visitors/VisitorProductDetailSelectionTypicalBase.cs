/*
 * Supplies read-only cells for a selected typical row in the product-detail tree view. Unlike the
 * other product-detail visitors, it takes the description from the linked Typical, and its
 * checkbox reflects the selection's own Selected flag. Column names that are not listed throw, the
 * row never has children, and edits are dropped.
 */
using System;
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    /// <summary>
    /// Class VisitorProductDetailSelectionTypicalBase.
    /// </summary>
    internal class VisitorProductDetailSelectionTypicalBase : IVisitorTreeView<ISelectionTypicalBase>
    {
        #region public methods

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ISelectionTypicalBase target)
        {
            switch (dataFieldName)
            {
                case TreeViewConstants.ColumnName.TypeDisp:
                    return target.TypeDisp;
                case TreeViewConstants.ColumnName.Name:
                    return target.Name;
                case TreeViewConstants.ColumnName.Description:
                    // The description is read through target.Typical rather than from the
                    // selection itself, so Typical must be set whenever this column is read.
                    return target.Typical.Description;
                case TreeViewConstants.ColumnName.Function:
                case TreeViewConstants.ColumnName.IoLink:
                case TreeViewConstants.ColumnName.IoText:
                case TreeViewConstants.ColumnName.IoSymbolic:
                case TreeViewConstants.ColumnName.IoFunction:

                    // The function and IO columns read null for a typical row.
                    return null;
                case TreeViewConstants.ColumnName.SequenceNumber:
                    return target.SequenceNumber;
                case TreeViewConstants.ColumnName.ProjectSelected:
                    // The checkbox shows the stored Selected value. Changes made in the grid still
                    // do not reach it, because SetCellValue is empty.
                    return target.Selected;
                default:
                    // Column names not listed above, null included, throw NotSupportedException.
                    throw new NotSupportedException(TreeViewConstants.ColumnName.SequenceNumber + dataFieldName + "' bestaat niet!");
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, ISelectionTypicalBase target, object value)
        {
            // readonly
        }

        public System.Collections.IList GetChildObjects(TreeViewTypes type, ISelectionTypicalBase target)
        {
            // A new empty list is returned on each call, so a typical row never expands in this
            // view.
            return new ArrayList();
        }

        public void GetCellError(string dataFieldName, ISelectionTypicalBase target, ErrorInfo errorInfo)
        {
            // Error lookup is not supported and throws on any call.
            throw new NotSupportedException();
        }
        #endregion public methods
    }
}
