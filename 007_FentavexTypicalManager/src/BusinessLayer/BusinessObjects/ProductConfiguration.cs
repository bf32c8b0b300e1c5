/*
 * Wraps a product-configuration data entity together with the library product it belongs to. It
 * exposes the configuration's elements, compositions, settings and attribute values as lists built
 * from the data entity on first read and cached afterwards. Elements form a tree through each
 * element's Parent, which GetParent and GetChildren resolve by GlobalId against the cached element
 * list. The Refresh methods null the caches so the next read rebuilds them, and clearing elements
 * also clears the attribute list. GetCorrectProductItem maps an item to its counterpart under the
 * root product when the library product is not itself root, and remembers each hit for this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    [PublicAPI]
    internal sealed class
        ProductConfiguration : BusinessEntity<IInstanceProductConfiguration2>,
            IProductConfiguration
    {
        /// <summary>
        /// Per-instance memo for GetCorrectProductItem, keyed by the requested item using the key
        /// type's equality; only non-null results are stored, so a miss is searched again on every
        /// call.
        /// </summary>
        private readonly Dictionary<Interface.BusinessLayer.Basic.IFentavexBase, Interface.BusinessLayer.Basic.IFentavexBase>
            fSubProductDictionary;

        internal ProductConfiguration(IInstanceProductConfiguration2 e) : base(e)
        {
            fSubProductDictionary =
                new Dictionary<Interface.BusinessLayer.Basic.IFentavexBase, Interface.BusinessLayer.Basic.IFentavexBase>();
            // The cast result is discarded; the call is kept only for its check on
            // e.LibraryProduct, with the message text taken from a resource id.
            _ = ArgumentGuard.CastAs<ILibraryProduct>(e.LibraryProduct, ResourceStrings.GetMessage(74545));
            LibraryProduct = e.LibraryProduct;
        }

        /// <summary>
        /// Takes the library product as a separate argument instead of reading it from the data
        /// entity, and checks that argument rather than x.LibraryProduct.
        /// </summary>
        internal ProductConfiguration(ILibraryProduct e, IInstanceProductConfiguration2 x) :
            base(x)
        {
            fSubProductDictionary =
                new Dictionary<Interface.BusinessLayer.Basic.IFentavexBase, Interface.BusinessLayer.Basic.IFentavexBase>();
            _ = ArgumentGuard.CastAs<ILibraryProduct>(e, ResourceStrings.GetMessage(74545));
            LibraryProduct = e;
        }

        #region Implementation of IFentavexBase

        public int SequenceNumber => DataEntity.SequenceNumber;

        /// <summary>
        /// Gives Guid.Empty when GetOwner returns null, which happens when LibraryProduct is null.
        /// </summary>
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        public Guid DefinitionId => DataEntity.DefinitionId;

        public ILibraryProduct LibraryProduct { get; }

        #endregion

        private List<ProductConfigurationElement> fProductElements;

        /// <summary>
        /// Built once from the data entity and reused until ClearProductElements sets the field
        /// back to null.
        /// </summary>
        public IEnumerable<IProductConfigurationElement> ProductConfigurationElements =>
            fProductElements ??= DataEntity.ProductConfigurationElements.Products(this).ToList();

        /// <summary>
        /// Passing null makes GetChildren match elements whose parent id is null, which are the
        /// top-level elements.
        /// </summary>
        public IEnumerable<IProductConfigurationElement> RootProductConfigurationElements =>
            GetChildren(null);

        private List<ProductConfigurationComposition> fProductCompositions;

        IEnumerable<IProductConfigurationComposition> IProductConfiguration.ProductConfigurationCompositions =>
            fProductCompositions ??= DataEntity.ProductConfigurationCompositions.Products(this).ToList();

        private List<ProductConfigurationSetting> fProductConfigurationSettings;

        IEnumerable<IProductConfigurationSetting> IProductConfiguration.ProductConfigurationSettings =>
            fProductConfigurationSettings ??=
                DataEntity.ProductConfigurationSettings.Products().ToList();

        private List<ProductConfigurationAttributeBase> fConfigurationAttributes;

        /// <summary>
        /// Uses the same lazy caching as the other lists, written out without ??=; it is reset
        /// together with the elements, not with the compositions.
        /// </summary>
        IEnumerable<IProductConfigurationAttributeBase>
            IProductConfiguration.ProductConfigurationAttributes =>
            fConfigurationAttributes ??
            (fConfigurationAttributes = DataEntity.ProductConfigurationValues.Products().ToList());

        public ILinkedOwner GetOwner()
        {
            return LibraryProduct;
        }

        /// <summary>
        /// Returns null for a null id or when no cached element has that GlobalId; if ids repeat,
        /// the first match in list order wins.
        /// </summary>
        public IProductConfigurationElement GetParent(Guid? parentGlobalId)
        {
            if (parentGlobalId != null)
            {
                return ProductConfigurationElements
                    .FirstOrDefault(e => e.GlobalId == parentGlobalId);
            }

            return null;
        }

        /// <summary>
        /// Compares each element's parent GlobalId with the given element's GlobalId. A null
        /// element and a null parent both yield a null id, so null selects top-level elements. Each
        /// call scans the whole list and returns a new list.
        /// </summary>
        public IList<IProductConfigurationElement> GetChildren(IProductConfigurationElement element)
        {
            return ProductConfigurationElements
                .Where(e => ((IFentavexGuid)e.Parent)?.GlobalId == ((IFentavexGuid)element)?.GlobalId)
                .ToList();
        }

        /// <summary>
        /// Resets elements, attributes and compositions, but leaves the settings cache and the
        /// sub-product memo untouched.
        /// </summary>
        void IProductConfiguration.RefreshProductConfiguration()
        {
            ClearProductElements();
            ClearProductCompositions();
        }

        void IProductConfiguration.RefreshProductConfigurationElements()
        {
            ClearProductElements();
        }

        void IProductConfiguration.RefreshProductConfigurationCompositions()
        {
            ClearProductCompositions();
        }

        private void ClearProductCompositions()
        {
            fProductCompositions = null;
        }

        private void ClearProductElements()
        {
            fProductElements = null;
            fConfigurationAttributes = null;
        }

        /// <summary>
        /// Forwarded to the data entity; the local composition cache is not cleared here.
        /// </summary>
        public void SetConfigurationCompositionsAsChanged()
        {
            DataEntity.SetConfigurationCompositionsAsChanged();
        }

        /// <summary>
        /// For a root library product the item comes back unchanged. Otherwise, on the first call
        /// for an item, RootProduct.Product is searched with RecurseProducts and a non-null result
        /// is stored. A second call with the same item returns the stored result without searching
        /// again. A null result is returned but not stored.
        /// </summary>
        Interface.BusinessLayer.Basic.IFentavexBase IProductConfiguration.GetCorrectProductItem(
            Interface.BusinessLayer.Basic.IFentavexBase item)
        {
            if (LibraryProduct.IsRoot)
            {
                return item;
            }

            if (!fSubProductDictionary.TryGetValue(item, out var productItem))
            {
                productItem = LibraryProduct.RootProduct.Product
                    .RecurseProducts(item);
                if (productItem != null)
                {
                    fSubProductDictionary[item] = productItem;
                }
            }

            return productItem;
        }
    }
}
