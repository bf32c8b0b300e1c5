/*
 * Displays IProduct objects as leaf rows that cannot be edited or validated. Four columns are
 * answered (TypeDisp, Name, Description and SequenceNumber), any other name throws, and every
 * write or error request throws NotSupportedException.
 */
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	public class VisitorProduct : IVisitorTreeView<IProduct>
	{
        #region IVisitorTreeView<IProduct> Members

        public object GetCellValue(TreeViewTypes type, string dataFieldName, IProduct target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":

                    return target.TypeDisp;

                case "Name":

                    // The Name column shows the product's Id.
                    return target.Id;

                case "Description":

                    return target.Description;

                // SequenceNumber answers null, so that column stays blank instead of throwing like
                // unknown fields.
                case "SequenceNumber":

                    return null;

                default:

                    throw new System.NotSupportedException();
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, IProduct target, object value)
        {
            throw new System.NotSupportedException();
        }

        public IList GetChildObjects(TreeViewTypes type, IProduct target)
        {
            // Each call returns a new empty ArrayList, so product rows have no children.
            return new ArrayList();
        }
        public void GetCellError(string dataFieldName, IProduct target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
