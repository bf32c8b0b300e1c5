/*
 * Displays IModuleElectrical objects in the product detail trees, with the same layout as the
 * document visitor. TypeDisp, SequenceNumber, Name, Function and Description are read straight
 * from the module. Other column names throw NotSupportedException with the field in the message.
 * Writes do nothing, and child rows come from TreeViewProductDetailsLibrary.GetVisitorFolder when
 * the tree is ProductDetails_Library.
 */
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	internal class VisitorProductDetailElectrical : IVisitorTreeView<IModuleElectrical>
	{
        public VisitorProductDetailElectrical()
        {
        }


        #region IVisitorTreeView<IModuleElectrical> Members

        public object GetCellValue(TreeViewTypes type, string dataFieldName, IModuleElectrical target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":

                    return target.TypeDisp;

                case "SequenceNumber":

                    return target.SequenceNumber;

                case "Name":

                    return target.Name;

                case "Function":
                    return target.Function;

                case "Description":

                    return target.Description;

                default:
                    // The exception text names this class and the requested field, which
                    // identifies the column that has no case here.
                    throw new System.NotSupportedException("TypicalManager.Client.TreeView." + "Visitors." + "VisitorProductDetailElectrical" + "." + "GetCellValue" + "(" + dataFieldName + ")");
            }
        }
        /// <summary>
        /// Ignores every write, so cell edits on electrical modules are not stored.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleElectrical target, object value)
        {
        }
        /// <summary>
        /// Outside ProductDetails_Library each call returns a new empty ArrayList, so the module
        /// has no children in other trees.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, IModuleElectrical target)
        {
            if (type == TreeViewTypes.ProductDetails_Library)
            {
                return TreeViewProductDetailsLibrary.GetVisitorFolder(target);
            }

            return new ArrayList();
        }
        /// <summary>
        /// Throws NotSupportedException on every call, since no validation is defined for
        /// electrical modules.
        /// </summary>
        public void GetCellError(string dataFieldName, IModuleElectrical target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)
        {
            throw new System.NotSupportedException();

        }


        #endregion
    }
}
