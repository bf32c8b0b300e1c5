/*
 * Provides a tree view with the cells and child rows of an IHardwareProduct node. GetCellValue
 * maps a column name to a property of the product, its tag or its panel. Edits are dropped, and
 * error lookup throws. Children come in two groups. First are the product's own selected
 * interfaces that equal TreeViewSelectSourceInterfaceBase.ProductInterface. Then come the other
 * hardware products in the same set whose tree contains such an interface. Both HasInterface
 * overloads carry that test.
 */
using System;
using System.Collections;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorHardwareProduct : IVisitorTreeView<IHardwareProduct>
    {
        public VisitorHardwareProduct()
        {
        }

        /// <summary>
        /// Ignores the tree type and matches the column name exactly. An unmatched name, or a
        /// missing product, panel or name along a ?. chain, gives null and leaves the cell empty.
        /// </summary>
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IHardwareProduct target)
        {
            switch (dataFieldName)
            {
                case "Product":
                    return target.Product?.Id;
                case "Panel":
                    return target.Product?.Panel?.Name;
                case "ProductName":
                    return target.ProductName?.LanguageValue;
                case "TagId":
                    return target.Tag.Id;
                case "StructureId":
                    return target.StructureId;
                case "ProductNameExtra":
                    return target.ProductNameExtra;
                case "TagCodeDescription":
                    return target.Tag.CodeDescription;
                case "TagCode":
                    return target.Tag.Code;
                case "StructureCode":
                    return target.StructureCode;
                case "SequenceNumber":
                    return target.SequenceNumber;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Accepts and drops every edit, so none of these columns can be changed through this
        /// visitor.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IHardwareProduct target, object value)
        {
        }

        /// <summary>
        /// Interfaces come before products. Example: if the product has three selected interfaces
        /// and one equals the ProductInterface, only that one is added. It is followed by each
        /// other product from GetAllHardwareProducts whose tree holds at least one such interface.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, IHardwareProduct target)
        {
            var childs = new System.Collections.Generic.List<object>();

            if (target.Product != null && target.Product.SelectionProductInterfaces.Any(HasInterface))
            {
                childs.AddRange(target.Product?.SelectionProductInterfaces.Where(y =>
                    y.Selected && y.ProductInterface == TreeViewSelectSourceInterfaceBase.ProductInterface));
            }

            childs.AddRange(target.GetAllHardwareProducts().Where(child => child != target)
                .Where(child => child.GetHardwareProductTree().Where(x => x.Product != null).Any(HasInterface)));

            return childs;
        }

        /// <summary>
        /// Needs a non-null Product. GetChildObjects removes tree entries without one before
        /// calling this.
        /// </summary>
        public bool HasInterface(IHardwareProduct hardwareProduct) =>
            hardwareProduct.Product.SelectionProductInterfaces.Any(HasInterface);

        public bool HasInterface(ISelectionProductInterface selectionProductInterface)
        {
            return selectionProductInterface.Selected &&
                   selectionProductInterface.ProductInterface == TreeViewSelectSourceInterfaceBase.ProductInterface;
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so cell errors cannot be looked up through
        /// this visitor.
        /// </summary>
        public void GetCellError(string dataFieldName, IHardwareProduct target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
