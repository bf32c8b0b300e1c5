/*
 * Trees for choosing a source interface share this read-only base, which holds a product-interface
 * visitor and one active product interface stored in a static property. SetActiveProductInterface
 * sets that interface for every instance of every subclass at once. The hardware-product subclass
 * builds its roots from all I/O-station hardware products in the root's project. It shows them
 * only if at least one has a product with a selected selection interface matching the active
 * interface. Cells come from the hardware or interface visitor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

using FentavexBase = Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase;

namespace Fentavex.TypicalManager.Client.TreeView
{
    /// <summary>
    /// TreeViewSelectSourceInterfaceBase
    /// </summary>
    public abstract class TreeViewSelectSourceInterfaceBase : TreeViewCollection
    {
        public const string Field_IdOrName = "IdOrName";
        public const string Field_Function = "Function";

        /// <summary>
        /// Created per instance, but it reads cells only for ISelectionProductInterface targets in
        /// the subclass.
        /// </summary>
        protected VisitorProductInterfaces TreeViewProductInterface { get; } = new VisitorProductInterfaces();

        /// <summary>
        /// Static, so the last call to SetActiveProductInterface on any instance decides the filter
        /// used by every hardware-product tree; until then it is null.
        /// </summary>
        internal static IProductInterface ProductInterface { get; private set; }

        /// <summary>
        /// Field_InterfaceFunction and Field_Function both hold "Function".
        /// </summary>
        public const string Field_InterfaceName = "Name";

        public const string Field_InterfaceFunction = "Function";

        #region Constructors

        protected TreeViewSelectSourceInterfaceBase(TreeViewTypes treeViewType, FentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }

        #endregion

        /// <summary>
        /// Empty override: cell edits in these trees are discarded.
        /// </summary>
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
        }

        /// <summary>
        /// Must run before root lookup, because GetRootObjects compares against the value stored
        /// here.
        /// </summary>
        internal void SetActiveProductInterface(ISelectionProductInterface selectionProductInterface)
        {
            ProductInterface = selectionProductInterface.ProductInterface;
        }
    }

    /// <summary>
    /// TreeViewSelectSourceInterfaceProductHardwareProduct.
    /// </summary>
    internal class TreeViewSelectSourceInterfaceProductHardwareProduct : TreeViewSelectSourceInterfaceBase
    {
        private readonly VisitorHardwareProduct fTreeViewHardwareProduct = new VisitorHardwareProduct();

        #region Constructors
        public TreeViewSelectSourceInterfaceProductHardwareProduct(TreeViewTypes treeViewType, FentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }
        #endregion

        protected override object GetCellValue(string dataFieldName, object target)
        {
            if (target is IHardwareProduct hardwareProduct)
            {
                return fTreeViewHardwareProduct.GetCellValue(TreeViewType, dataFieldName, hardwareProduct);
            }

            if (target is ISelectionProductInterface selectionProductInterface)
            {
                return TreeViewProductInterface.GetCellValue(TreeViewType, dataFieldName, selectionProductInterface);
            }

            return null;
        }

        /// <summary>
        /// Non-hardware targets get an empty ArrayList rather than null, so every node reports an
        /// empty child list.
        /// </summary>
        protected override IList GetChildObjects(object target)
        {
            return target is IHardwareProduct hardwareProduct ? fTreeViewHardwareProduct.GetChildObjects(TreeViewType, hardwareProduct) : new ArrayList();
        }

        protected override IList GetRootObjects(FentavexBase rootObject)
        {
            // Only the hardware product's Project is used, so the root itself is just an entry
            // point into that project's panels.
            if (!(rootObject is IHardwareProduct project))
            {
                return new List<IHardwareProduct>();
            }

            // Flattens panels into I/O stations and then into their hardware products. For
            // example, one panel with stations S1 and S2 gives [S1.HardwareProduct,
            // S2.HardwareProduct].
            var result = project.Project.Panels
                                .SelectMany(x => x.IoStations)
                                .Select(x => x.HardwareProduct).ToList();

            // All-or-nothing filter: if no listed hardware product has a Product with a selected
            // selection interface equal (==) to the active interface, the tree is empty. Otherwise
            // every collected item is returned, including those that do not match.
            if (!result.Where(x => x.Product != null).Any(x => x.Product.SelectionProductInterfaces.Any(y => y.Selected && y.ProductInterface == ProductInterface)))
            {
                return new List<IHardwareProduct>();
            }

            return result.ToList();
        }
    }
}
