/*
 * Product-details tree for attributes, whose roots are a value-set placeholder for the library
 * product followed by the product's attributes. Attribute cells go through the base class to the
 * attribute visitor. Products and placeholders fall through the base dispatch to DoGetCellValue,
 * which routes them to their own visitors; any other target throws NotSupportedException. Every
 * write reaches the base's item dispatch first and is then handed to the placeholder visitor here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.DataTransferObjects;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal partial class TreeViewProductDetailsAttributes : TreeViewProductDetailsBase<IAttributeBase>,
        ITreeViewProductDetailsAttributes
    {
        /// <summary>
        /// The base checks the attribute visitor and the composition provider. Here Guard.IsNotNull
        /// returns the value it checks, so each extra visitor is checked and stored in a single
        /// step.
        /// </summary>
        public TreeViewProductDetailsAttributes(IVisitorTreeView<IAttributeBase> detailVisitor,
            IProductConfigurationCompositionProvider compositionProvider, IVisitorTreeView<IValueSetPlaceHolder> visitorValueSetPlaceHolder,IVisitorTreeView<IProduct> visitorProduct)
            : base(detailVisitor, compositionProvider)
        {
            fVisitorValueSetPlaceHolder =
                Guard.IsNotNull(visitorValueSetPlaceHolder, "IVisitorTreeView");
            fVisitorProduct =
                Guard.IsNotNull(visitorProduct, "IVisitorTreeView");
        }
        /// <summary>
        /// The placeholder is built from LibraryProduct.Product, not from the product parameter, so
        /// Initialize must have set LibraryProduct first. For example, a product with attributes A
        /// and B gives the roots [placeholder, A, B].
        /// </summary>
        protected override IEnumerable<IType> GetProductItems(IProduct product)
        {
            var list = new List<IType> {new ValueSetPlaceHolder(LibraryProduct.Product)};
            // List.AddRange throws on a null sequence, so product.Attributes must not be null.
            list.AddRange(product.Attributes);
            return list;
        }
        /// <summary>
        /// Replaces the base dispatch completely: only IAttributeBase targets get children, from
        /// the attribute visitor. Folders and every other target get an empty list and show as
        /// leaves.
        /// </summary>
        protected override IList GetChildObjects(object target)
        {
            return target is IAttributeBase objectWithTreeViewDynamics
                ? DetailItemVisitor.GetChildObjects(TreeViewType, objectWithTreeViewDynamics)
                : new ArrayList();
        }
        /// <summary>
        /// Only reached for targets that the base matched neither as a folder nor as an attribute.
        /// IProduct is tested first, so a target that is both goes to the product visitor.
        /// </summary>
        protected override object DoGetCellValue(string dataFieldName, object target)
        {
            switch (target)
            {
                case IProduct _:
                    return fVisitorProduct.GetCellValue(TreeViewType, dataFieldName, target);
                case IValueSetPlaceHolder:
                    return fVisitorValueSetPlaceHolder.GetCellValue(TreeViewType, dataFieldName,
                        target);
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Receives every target, attributes included, after the base has already sent attribute
        /// writes to the attribute visitor. Those writes therefore reach both visitors.
        /// </summary>
        protected override void DoSetCellValue(string dataFieldName, object target, object value)
        {
            fVisitorValueSetPlaceHolder.SetCellValue(TreeViewType, dataFieldName, target,value);
        }
    }
}
