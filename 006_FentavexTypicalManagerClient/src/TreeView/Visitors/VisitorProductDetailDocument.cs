/*
 * Displays IModuleDocument objects in the product detail trees. Five columns map directly to
 * document members, and any other name throws NotSupportedException naming the field. Edits are
 * discarded. Children appear only in the ProductDetails_Library tree, where
 * TreeViewProductDetailsLibrary.GetVisitorFolder supplies them.
 */
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	internal class VisitorProductDetailDocument : IVisitorTreeView<IModuleDocument>
	{
        public VisitorProductDetailDocument()
        {
        }


        #region IVisitorTreeView<IModuleDocument> Members

        public object GetCellValue(TreeViewTypes type, string dataFieldName, IModuleDocument target)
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
                    // For example, a Channel column produces a message ending in
                    // VisitorProductDetailDocument.GetCellValue(Channel).
                    throw new System.NotSupportedException("TypicalManager.Client.TreeView." + "Visitors." + "VisitorProductDetailDocument" + "." + "GetCellValue" + "(" + dataFieldName + ")");
            }
        }
        /// <summary>
        /// Does nothing, so edits to document cells are not written to the target.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleDocument target, object value)
        {
        }
        /// <summary>
        /// Outside ProductDetails_Library each call returns a new empty ArrayList, which makes the
        /// document a leaf in those trees.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, IModuleDocument target)
        {
            if (type == TreeViewTypes.ProductDetails_Library)
            {
                return TreeViewProductDetailsLibrary.GetVisitorFolder(target);
            }

            return new ArrayList();
        }
        /// <summary>
        /// Always throws, because documents provide no cell validation.
        /// </summary>
        public void GetCellError(string dataFieldName, IModuleDocument target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)
        {
            throw new System.NotSupportedException();

        }


        #endregion
    }
}
