/*
 * Supplies cells for product interface rows in the interface-oriented tree views, and it uses the
 * view type to pick which name column gets filled. PrintConstants is an alias for
 * TreeViewConstants. The rows never have children. Error lookup and edits are silent no-ops, not
 * exceptions.
 */
using System.Collections;
using PrintConstants = Fentavex.TypicalManager.Client.TreeView.TreeViewConstants;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    public class VisitorProductInterfaces : IVisitorTreeView<ISelectionProductInterface>
    {
        /// <summary>
        /// The empty body leaves errorInfo untouched, so these rows never report a cell error.
        /// </summary>
        public void GetCellError(string dataFieldName, ISelectionProductInterface target, ErrorInfo errorInfo)
        {
        }

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ISelectionProductInterface target)
        {
            switch (dataFieldName)
            {
                case PrintConstants.ColumnName.TypeDisp:
                    return target.TypeDisp;
                case PrintConstants.ColumnName.IdOrName:
                    // The name goes into IdOrName only in the ProductsByInterface view, and into
                    // Name only in the ProductByLayer view. For example, in ProductByLayer,
                    // IdOrName reads null and Name reads target.Name, so each view shows the name
                    // only once.
                    if (type == TreeViewTypes.ProductsByInterface)
                    {
                        return target.Name;
                    }
                    return null;
                case PrintConstants.ColumnName.Name:
                    if (type == TreeViewTypes.ProductByLayer)
                    {
                        return target.Name;
                    }
                    return null;
                    
                case PrintConstants.ColumnName.Function:
                    return target.Function;
                case PrintConstants.ColumnName.SequenceNumber:
                    return target.SequenceNumber;
                default:
                    // Unknown column names read null instead of throwing.
                    return null;
            }
        }

        public IList GetChildObjects(TreeViewTypes type, ISelectionProductInterface target)
        {
            // A new empty list is returned on each call, so interface rows never expand in these
            // views.
            return new ArrayList();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, ISelectionProductInterface target, object value)
        {
        }
    }
}
