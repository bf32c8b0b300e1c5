/*
 * Product-details tree that lists a product's module documents, with the module-document visitor
 * handling each document. Everything else comes from TreeViewProductDetailsModuleBase and the
 * shared base.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal class TreeViewProductDetailsDocument : TreeViewProductDetailsModuleBase<IModuleDocument>,
        ITreeViewProductDetailsDocument
    {
        public TreeViewProductDetailsDocument(IVisitorTreeView<IModuleDocument> detailVisitor,
            IProductConfigurationCompositionProvider compositionProvider)
            : base(detailVisitor, compositionProvider)
        {
        }
        /// <summary>
        /// The base turns this sequence into the root list, so a null ModuleDocuments gives a null
        /// root list rather than an empty one.
        /// </summary>
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            return product.ModuleDocuments;
        }
    }
}
