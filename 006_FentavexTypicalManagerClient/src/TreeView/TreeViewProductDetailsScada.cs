using System.Collections.Generic;
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Interfaces;
    using Visitors;

    /// <summary>The TreeView Class for the Scada module on the product details form.</summary>
    internal class TreeViewProductDetailsScada
            : TreeViewProductDetailsModuleBase<IModuleScada>, ITreeViewProductDetailsScada
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TreeViewProductDetailsScada" /> class.
        /// </summary>
        /// <param name="detailVisitor">Defines how to manage the ModuleScada Item  object.</param>
        /// <param name="compositionProvider">Creates a new UI control for editing the property value.</param>
        public TreeViewProductDetailsScada(IVisitorTreeView<IModuleScada> detailVisitor,
                                           IProductConfigurationCompositionProvider compositionProvider)
                : base(detailVisitor, compositionProvider)
        {
        }

        /// <summary>
        ///   Returns the ModulesScada from the product Item.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>ModulesScada</returns>
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            // The Scada tree lists only the product's Scada modules. Cell values and children for
            // their attributes and typical selections come from the module base class.
            return product.ModuleScadas;
        }

        #endregion
    }
}
