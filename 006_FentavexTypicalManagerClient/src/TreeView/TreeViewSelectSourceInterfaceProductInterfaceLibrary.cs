/*
 * Supplies a tree of library products for picking a source interface. The roots are the unique
 * nestable nodes under a root LibraryProduct, and they are shown only when one of them offers the
 * active ProductInterface. Cell values for library products come from a VisitorLibraryProducts
 * instance, and those for selection product interfaces come from TreeViewProductInterface. Only
 * library products have children. The active ProductInterface must be set before roots are
 * requested, or GetRootObjects throws.
 */
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewSelectSourceInterfaceProductInterfaceLibrary :
        TreeViewSelectSourceInterfaceBase
    {
        /// <summary>
        /// One visitor instance serves both cell values and child lists for every LibraryProduct
        /// row of this tree.
        /// </summary>
        private readonly VisitorLibraryProducts fTreeViewLibraryProduct = new VisitorLibraryProducts();

        internal TreeViewSelectSourceInterfaceProductInterfaceLibrary(
            TreeViewTypes treeViewType,
            IFentavexBase rootObject) : base(treeViewType, rootObject)
        {
        }

        protected override object GetCellValue(string dataFieldName,
            object target)
        {
            switch (target)
            {
                case LibraryProduct _:
                    {
                        // The combined id-or-name column is answered from the product's "Id"
                        // field, so the visitor is never asked for Field_IdOrName itself.
                        if (dataFieldName == Field_IdOrName)
                        {
                            dataFieldName = "Id";
                        }

                        return fTreeViewLibraryProduct.GetCellValue(TreeViewType,
                            dataFieldName,
                            (LibraryProduct)target);
                    }

                case ISelectionProductInterface _:
                    {
                        return TreeViewProductInterface.GetCellValue(TreeViewType,
                            dataFieldName,
                            (ISelectionProductInterface)target);
                    }
            }

            // Rows of any other type show empty cells.
            return null;
        }

        protected override IList GetChildObjects(object target)
        {
            if (target is LibraryProduct)
            {
                return fTreeViewLibraryProduct.GetChildObjects(TreeViewType,
                    (LibraryProduct)target);
            }

            // Rows other than library products are leaves, and they get an empty list rather than
            // null.
            return new ArrayList();
        }

        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            if (ProductInterface == null)
                throw new TechnicalException(
                    "ProductInterface is null. Use SetActiveProductInterface method to set the active product interface");

            var root = rootObject as LibraryProduct;

            // Null is returned when no nestable under this product has a selection interface whose
            // ProductInterface equals the active one.
            if (!root.GetAllNodesDown().NestablesUnique().Any(x =>
                    x.ProductDefinition.SelectionProductInterfaces.Any(y => y.ProductInterface == ProductInterface)))
                return null;
            // Otherwise every unique nestable below the root is listed at top level, including
            // those that do not match.
            return root.GetAllNodesDown().NestablesUnique().ToList();
        }
    }
}
