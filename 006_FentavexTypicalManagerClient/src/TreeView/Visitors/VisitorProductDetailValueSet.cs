/*
 * Supplies read-only cells for a ValueSet row in the product-detail tree view. ValueSet is a
 * concrete business-object class, not one of the interface types the other visitors take. The row
 * shows its type, name, description and sequence number, and it never has children. Edits are
 * dropped and error lookup throws.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;


namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorProductDetailValueSet : IVisitorTreeView<ValueSet>
    {
        public object GetCellValue(TreeViewTypes type, string dataFieldName, ValueSet target)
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
                case TreeViewConstants.ColumnName.ProjectSelected:
                case TreeViewConstants.ColumnName.IoLink:
                case TreeViewConstants.ColumnName.IoSymbolic:
                case TreeViewConstants.ColumnName.IoFunction:
                    // These columns read as empty strings, not null, so ProjectSelected gets a
                    // string here rather than a bool. IoText is not listed and falls through to
                    // the default, where it reads null.
                    return string.Empty;
                case TreeViewConstants.ColumnName.SequenceNumber:
                    return target.SequenceNumber;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The empty body drops edits.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, ValueSet target, object value)
        {
        }

        public System.Collections.IList GetChildObjects(TreeViewTypes type, ValueSet target)
        {
            // A new empty list is returned on each call, so a ValueSet row is always a leaf.
            return new System.Collections.ArrayList();
        }

        public void GetCellError(string dataFieldName, ValueSet target, ErrorInfo errorInfo)
        {
            // Error lookup is not supported and throws on any call.
            throw new NotSupportedException();
        }
    }
}
