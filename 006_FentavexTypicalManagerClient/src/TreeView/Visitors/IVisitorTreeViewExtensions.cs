/*
 * Adapts typed IVisitorTreeView<T> calls to the object-typed targets that tree views hold, by
 * casting each target to T before delegating. With a null visitor, the value and child-list calls
 * return null, and the set and error calls do nothing.
 */
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal static class IVisitorTreeViewExtensions
    {
        internal static object GetCellValue<T>(this IVisitorTreeView<T> visitor,
            TreeViewTypes type,
            string dataFieldName,
            object target)
        {
            if (visitor == null)
            {
                return null;
            }

            // The cast throws InvalidCastException when the target is of a different type.
            return visitor.GetCellValue(type,
                dataFieldName,
                (T)target);
        }

        internal static void SetCellValue<T>(
            this IVisitorTreeView<T> visitor,
            TreeViewTypes type,
            string dataFieldName,
            object target,
            object value)
        {
            // With no visitor, nothing is written and no exception is raised.
            visitor?.SetCellValue(type,
                dataFieldName,
                (T)target,
                value);
        }

        internal static IList GetChildObjects<T>(this IVisitorTreeView<T> visitor,
            TreeViewTypes type,
            object target)
        {
            // A missing visitor gives null, not an empty list.
            if (visitor == null)
            {
                return null;
            }

            return visitor.GetChildObjects(type,
                (T)target);
        }

        internal static void GetCellError<T>(
            this IVisitorTreeView<T> visitor,
            string dataFieldName,
            object target,
            ErrorInfo errorInfo)
        {
            // ErrorInfo is only filled in by the visitor, so without one it keeps whatever it
            // already held.
            visitor?.GetCellError(dataFieldName,
                (T)target,
                errorInfo);
        }
    }
}
