using System.Collections.Generic;
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Utils;
    using Interfaces;
    using Visitors;

    /// <summary>The TreeView Class for since the legacy AD and OPC module ended up
    /// with having the same properties they were unified into it's own module merge in TypicalManager 2.0.1.
    /// this class works like the <see cref="TreeViewProductDetailsBase{TModule}"/> treeview collection
    /// with the same basic functionality but a dedicated visitor.
    /// </summary>
    internal partial class TreeViewProductDetailsProductInterface
            : TreeViewProductDetailsBase<ISelectionProductInterface>, ITreeViewProductDetailsProductInterface
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TreeViewProductDetailsProductInterface" /> class.
        /// </summary>
        /// <param name="detailItemVisitor">Defines how to manage the DetailItem  object.</param>
        /// <param name="attributeDetailItemVisitor">Defines how to manage the AttributeDetailItem object.</param>
        /// <param name="compositionProvider">Creates a new UI control for editing the property value.</param>
        public TreeViewProductDetailsProductInterface(IVisitorTreeView<ISelectionProductInterface> detailItemVisitor,
                                                      IVisitorTreeView<ISelectionProductInterfaceAttribute>
                                                              attributeDetailItemVisitor,
                                                      IProductConfigurationCompositionProvider compositionProvider)
                : base(detailItemVisitor, compositionProvider)
        {
            // The base constructor only receives the item visitor, so the attribute visitor is
            // checked here before it is stored for use on attribute rows.
            attributeDetailItemVisitor.AssertConstructorParameter(nameof(attributeDetailItemVisitor));
            fAttributeDetailItemVisitor = attributeDetailItemVisitor;
        }

        #endregion
        #region Methods

        /// <summary>
        ///   Returns the DetailItems from the product Item.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>DetailItems</returns>
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            return product.SelectionProductInterfaces;
        }

        /// <summary>
        ///   Gets the cell value.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target(Row) object.</param>
        /// <returns></returns>
        protected override object DoGetCellValue(string dataFieldName, object target)
        {
            // This override answers only attribute rows. Every other row, including the product
            // interface selections from GetProductItems, gets null here.
            if (target is ISelectionProductInterfaceAttribute)
            {
                return fAttributeDetailItemVisitor.GetCellValue(TreeViewType, dataFieldName, target);
            }

            return null;
        }

        /// <summary>
        ///   Gets the child objects for a specified row.
        /// </summary>
        /// <param name="target">The target row object.</param>
        /// <returns>Child objects or null if there are none</returns>
        protected override System.Collections.IList GetChildObjects(object target)
        {
            // Attribute rows are expanded by the attribute visitor. All other rows, including the
            // product interface selections, are passed to the base class.
            if (target is ISelectionProductInterfaceAttribute)
            {
                return fAttributeDetailItemVisitor.GetChildObjects(TreeViewType, target);
            }

            return base.GetChildObjects(target);
        }

        #endregion
    }
}
