/*
 * Visitor contract for the product-details trees: per tree type it reads and writes a named cell,
 * lists children, and fills a DevExpress ErrorInfo. Because T is contravariant, a visitor for a
 * base type can also serve derived targets.
 */
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    public interface IVisitorTreeView<in T>
    {
        object GetCellValue(TreeViewTypes type, string dataFieldName, T target);


        void SetCellValue(TreeViewTypes type, string dataFieldName, T target, object value);

        IList GetChildObjects(TreeViewTypes type, T target);

        void GetCellError(string dataFieldName, T target, ErrorInfo errorInfo);
    }
}
