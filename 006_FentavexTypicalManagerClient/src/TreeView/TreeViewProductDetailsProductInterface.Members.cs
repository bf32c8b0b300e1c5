/*
 * Holds the visitor for the attribute items of the product interface details tree.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Interface.BusinessLayer.BusinessObject;
    using Visitors;

    internal partial class TreeViewProductDetailsProductInterface
    {
        private readonly IVisitorTreeView<ISelectionProductInterfaceAttribute> fAttributeDetailItemVisitor;
    }
}
