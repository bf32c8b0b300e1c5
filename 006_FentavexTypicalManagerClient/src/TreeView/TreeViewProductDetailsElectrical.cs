/*
 * Product-details tree that lists a product's electrical modules, with the electrical-module
 * visitor handling each module. Everything else comes from TreeViewProductDetailsModuleBase and
 * the shared base.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal class TreeViewProductDetailsElectrical : TreeViewProductDetailsModuleBase<IModuleElectrical>,
        ITreeViewProductDetailsElectrical
    {
        public TreeViewProductDetailsElectrical(IVisitorTreeView<IModuleElectrical> detailVisitor,
            IProductConfigurationCompositionProvider compositionProvider)
            : base(detailVisitor, compositionProvider)
        {
        }
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            // The base copies this sequence into the root list, so a null ModuleElectricals gives
            // a null root list rather than an empty one.
            return product.ModuleElectricals;
        }
    }
}
