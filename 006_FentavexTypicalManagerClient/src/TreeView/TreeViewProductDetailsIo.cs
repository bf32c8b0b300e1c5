using System.Collections.Generic;
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Interfaces;
    using Visitors;

    /// <summary>The TreeView Class for the IO module on the product details form.</summary>
    internal class TreeViewProductDetailsIo
            : TreeViewProductDetailsModuleBase<IModuleIo>, ITreeViewProductDetailsIo
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TreeViewProductDetailsIo" /> class.
        /// </summary>
        /// <param name="detailVisitor">Defines how to manage the ModuleIo Item  object.</param>
        /// <param name="compositionProvider">Creates a new UI control for editing the property value.</param>
        public TreeViewProductDetailsIo(IVisitorTreeView<IModuleIo> detailVisitor, IProductConfigurationCompositionProvider compositionProvider)
                : base(detailVisitor, compositionProvider)
        {
        }

        #endregion

        /// <summary>
        ///   Returns the ModuleIo from the product Item.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>ModuleIos</returns>
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            // The IO tree is filled only from the product's IO modules. The module base class
            // supplies the cell and child handling for attributes and typical selections.
            return product.ModuleIos;
        }
    }
}
