/*
 * Gives the product attribute details tree its two visitors, one for value set placeholders and
 * one for products.
 */
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal partial class TreeViewProductDetailsAttributes
    {
        private readonly IVisitorTreeView<IValueSetPlaceHolder> fVisitorValueSetPlaceHolder;
        private readonly IVisitorTreeView<IProduct> fVisitorProduct;
    }
}
