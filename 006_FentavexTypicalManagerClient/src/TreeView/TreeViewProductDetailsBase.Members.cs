using System.Collections.Generic;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal abstract partial class TreeViewProductDetailsBase<TItem>
    {
        private readonly VisitorProductDetailLibraryFolder fFolderVisitor;
        private readonly IProductConfigurationCompositionProvider fCompositionProvider;

        protected IVisitorTreeView<TItem> DetailItemVisitor { get; }

        /// <summary>
        /// The library product whose product fills the tree; set by Initialize.
        /// </summary>
        protected ILibraryProduct LibraryProduct { get; private set; }

        /// <summary>
        /// The root rows of the tree: the items of the product that this tree shows.
        /// </summary>
        protected abstract IEnumerable<IType> GetProductItems(IProduct product);
    }
}
