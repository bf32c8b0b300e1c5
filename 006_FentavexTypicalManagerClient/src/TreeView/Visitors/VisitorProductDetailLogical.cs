/*
 * Supplies cell values and children for logical module rows in the product detail tree view.
 * GetCellValue maps five column names to the module's own properties and throws
 * NotSupportedException for any other name. Editing does nothing. Child rows come from
 * TreeViewProductDetailsLibrary.GetVisitorFolder, and only when the tree is of the Libraries type.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorProductDetailLogical : IVisitorTreeView<IModuleLogical>
    {
        public VisitorProductDetailLogical()
        { }

        /// <since>1.1.0.13</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetCellValue" />
        public object GetCellValue(
            TreeViewTypes type, string dataFieldName, IModuleLogical target)
        {
            // Unknown columns throw here, whereas the module base and IO visitors return null for
            // them. Every column of a tree that uses this visitor must therefore appear in this
            // switch.
            switch (dataFieldName)
            {
                case nameof(target.TypeDisp):
                    return target.TypeDisp;

                case nameof(target.SequenceNumber):
                    return target.SequenceNumber;

                case nameof(target.Name):
                    return target.Name;

                case nameof (target.Function):
                    return target.Function;

                case nameof(target.Description):
                    return target.Description;

                default:
                    throw new NotSupportedException(string.Format(Resources.MessageGeneral_EntryNotHandled,
                                                                  dataFieldName));
            }
        }

        /// <since>1.1.0.13</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.SetCellValue" />
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleLogical target, object value) { }

        public IList GetChildObjects(TreeViewTypes type, IModuleLogical target)
        {
            // Other tree types get an empty list, so logical modules are leaf rows there.
            if (type == TreeViewTypes.Libraries)
            {
                return TreeViewProductDetailsLibrary.GetVisitorFolder(target);
            }

            return new ArrayList();
        }

        /// <since>1.0.0.0</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetCellError" />
        public void GetCellError(string dataFieldName, IModuleLogical target, ErrorInfo errorInfo)
        {
            // Every call throws, so cell errors must not be requested through this visitor.
            throw new NotSupportedException();
        }
    }
}
