using System.Collections.Generic;
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Interfaces;
    using Visitors;

    /// <summary>The TreeView Class for the Software module on the product details form.</summary>
    internal class TreeViewProductDetailsLogical
            : TreeViewProductDetailsModuleBase<IModuleLogical>, ITreeViewProductDetailsLogical
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TreeViewProductDetailsLogical" /> class.
        /// </summary>
        /// <param name="detailVisitor">Defines how to manage the ModuleLogical Item  object.</param>
        /// <param name="compositionProvider">Creates a new UI control for editing the property value.</param>
        public TreeViewProductDetailsLogical(IVisitorTreeView<IModuleLogical> detailVisitor,
                                             IProductConfigurationCompositionProvider compositionProvider)
                : base(detailVisitor, compositionProvider)
        {
        }

        #endregion

        /// <summary>
        ///   Returns the ModulesLogical from the product Item.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>ModulesLogical</returns>
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            // Only the product's logical modules become top rows of this tree. Attribute and
            // typical selection rows are handled by the module base class, so nothing else is
            // overridden here.
            return product.ModuleLogicals;
        }
    }
}
