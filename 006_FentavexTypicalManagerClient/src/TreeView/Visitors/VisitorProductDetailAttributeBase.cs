/*
 * Displays attribute objects as leaf rows in the product detail tree. Reads map column names to
 * IAttributeBase members, five I/O-related columns return null, and any other name throws with a
 * message naming the class, method and field. Writes are ignored, no children are returned, and
 * validation is unsupported.
 */
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	internal class VisitorProductDetailAttributeBase : IVisitorTreeView<IAttributeBase>
	{
        public VisitorProductDetailAttributeBase()
        {
        }


        #region IVisitorTreeView<IAttributeBase> Members

        public object GetCellValue(TreeViewTypes type, string dataFieldName, IAttributeBase target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":

                    // Every attribute shows the fixed text "Attribute" as its type, without
                    // reading the target.
                    return "Attribute";

                case "Name":

                    return target.Name;

                // The ProjectSelected column is read from the attribute's Selected member.
                case "ProjectSelected":

                    return target.Selected;

                case "Description":

                    return target.Description;

                case "Function":
                case "IoLink":
                case "IoText":
                case "IoSymbolic":
                case "IoFunction":

                    return null;

                case "SequenceNumber":

                    return target.SequenceNumber;

                default:
                    // The message embeds dataFieldName. For example, a column named Owner yields a
                    // message ending in GetCellValue(Owner).
                    throw new System.NotSupportedException("TypicalManager.Client.TreeView." + "Visitors." + "VisitorProductDetailAttributeBase" + "." + "GetCellValue" + "(" + dataFieldName + ")");
            }
        }
        /// <summary>
        /// Edits to attribute cells are accepted without error, but nothing is stored.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IAttributeBase target, object value)
        {
        }
        public IList GetChildObjects(TreeViewTypes type, IAttributeBase target)
        {
            return new ArrayList();
        }
        public void GetCellError(string dataFieldName, IAttributeBase target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)
        {
            throw new System.NotSupportedException();
        }


        #endregion
    }
}
