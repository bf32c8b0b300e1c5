/*
 * Shared base for product-details trees that each show one kind of product item. Initialize stores
 * the library product and sets its product as root; GetRootObjects then asks the subclass's
 * GetProductItems for that product's items. Cell reads, child lookups and writes are dispatched by
 * target type: folders go to a built-in folder visitor, TItem items go to the injected item
 * visitor, and anything else goes to virtual hooks that default to null or to doing nothing.
 * Initialize must run before cells are read, because the configuration-token path dereferences
 * LibraryProduct.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView
{
    internal abstract partial class TreeViewProductDetailsBase<TItem> : TreeViewCollection, ITreeViewProductDetailsBase
        where TItem : IFentavexBase
    {
        /// <summary>
        /// The base is constructed with the ProductDetails tree type and a null root; the real root
        /// arrives in Initialize.
        /// </summary>
        protected TreeViewProductDetailsBase(IVisitorTreeView<TItem> detailItemVisitor,
            IProductConfigurationCompositionProvider compositionProvider) : base(TreeViewTypes.ProductDetails, null)
        {
            fFolderVisitor = new VisitorProductDetailLibraryFolder();
            Guard.IsNotNull(detailItemVisitor, "IVisitorTreeView");
            Guard.IsNotNull(compositionProvider, "IProductConfigurationCompositionProvider");
            DetailItemVisitor = detailItemVisitor;
            fCompositionProvider = compositionProvider;
        }

        public void Initialize(ILibraryProduct libraryProduct)
        {
            Guard.IsNotNull(libraryProduct, "ILibraryProduct");
            // LibraryProduct is assigned before the root changes, so it is already in place for
            // subclasses such as the attributes tree that read it while building roots.
            LibraryProduct = libraryProduct;
            SetRootObject(libraryProduct
                .Product);
        }

        /// <summary>
        /// Sealed, so subclasses can change reads only through the DoGetCellValue fallback.
        /// </summary>
        protected sealed override object GetCellValue(string dataFieldName, object target)
        {
            // Checked before the type switch, so folders and items alike take this path, while
            // placeholders fall through. A target that is not IFentavexBase gives null.
            if (dataFieldName == "ConfigurationTokens" && !(target is IValueSetPlaceHolder))
            {
                var config = target as IFentavexBase;
                if (config == null)
                {
                    return null;
                }
                // Resolves the object's configuration within the library product's
                // ProductConfiguration; this needs Initialize to have run.
                return fCompositionProvider.GetConfiguration(LibraryProduct.ProductConfiguration, config);
            }
            // Folders are tested before TItem, so a target that matches both is treated as a
            // folder.
            switch (target)
            {
                case VisitorFolder visitorFolder:
                    return fFolderVisitor.GetCellValue(TreeViewType, dataFieldName, visitorFolder);
                case TItem item:
                    return DetailItemVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                default:
                    return DoGetCellValue(dataFieldName, target);
            }
        }
        protected virtual object DoGetCellValue(string dataFieldName, object target)
        {
            return null;
        }
        /// <summary>
        /// Same dispatch as the read path but with no hook: any other target gets an empty
        /// ArrayList. Subclasses can still override the whole method, as the attributes tree does.
        /// </summary>
        protected override IList GetChildObjects(object target)
        {
            switch (target)
            {
                case VisitorFolder visitorFolder:
                    return fFolderVisitor.GetChildObjects(TreeViewType, visitorFolder);
                case TItem item:
                    return DetailItemVisitor.GetChildObjects(TreeViewType, item);
                default:
                    return new ArrayList();
            }
        }
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // After the item visitor, DoSetCellValue is still called for every target, items
            // included, so an override sees item writes as well.
            if (target is TItem item)
            {
                DetailItemVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
            }
            DoSetCellValue(dataFieldName, target, value);
        }
        protected virtual void DoSetCellValue(string dataFieldName, object target, object value)
        {
        }
        /// <summary>
        /// A root that is not a product gives an empty list. A product's items are copied with
        /// ToList, and if GetProductItems returns null, the ?. makes the result null. For example,
        /// a product with module documents d1 and d2 gives [d1, d2].
        /// </summary>
        protected sealed override IList GetRootObjects(IFentavexBase rootObject)
        {
            return !(rootObject is IProduct) ? new List<TItem>() : GetProductItems((IProduct)rootObject)?.ToList();
        }
    }
}
