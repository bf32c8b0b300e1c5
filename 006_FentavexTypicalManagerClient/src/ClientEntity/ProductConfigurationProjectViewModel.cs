/*
 * Builds the project tree for a product configuration and pairs each configuration element with
 * the product attribute of the same definition. The value set helper is passed to every element
 * view. The stored product decides whether the model is cleared first: a null or different product
 * clears it. The same instance keeps the existing items, and a new root and its elements are
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    /// <inheritdoc />
    internal class ProductConfigurationProjectViewModel :
        ProductConfigurationBaseViewModel, IProductConfigurationProjectViewModel
    {
        private readonly IValueSetHelper fValueSetHelper;
        /// <summary>
        /// Holds the product whose attributes are matched to configuration elements; it is replaced
        /// only when UpdateViewModel clears the model.
        /// </summary>
        private IProduct fProduct;

        /// <inheritdoc />
        public ProductConfigurationProjectViewModel(IValueSetHelper valueSetHelper)
        {
            valueSetHelper.ThrowIfNull(nameof(IValueSetHelper));
            fValueSetHelper = valueSetHelper;
        }

        /// <inheritdoc />
        public void UpdateViewModel(IProductConfiguration productConfiguration, IProduct product)
        {
            // != on the interface compares references, so a distinct product object clears the
            // model even if it describes the same product.
            if (product == null || product != fProduct)
            {
                Clear();
                fProduct = product;
            }

            // Without a configuration, each call uses a fresh Guid and the id falls back to the
            // literal text NoProductExists from nameof, not to the resource's value.
            var viewElement = new ProductConfigurationProjectViewElement(productConfiguration?.GlobalId ?? Guid.NewGuid(),
                productConfiguration?.LibraryProduct?.Product?.Id ?? $"{nameof(Resources.NoProductExists)}");
            AddItem(viewElement);
            UpdateViewModel(viewElement, productConfiguration?.RootProductConfigurationElements ??
                                         new List<IProductConfigurationElement>());
        }

        private void UpdateViewModel(IProductConfigurationViewElement parent,
            IEnumerable<IProductConfigurationElement> elements)
        {
            foreach (var element in OrderConfigurationElements(elements))
            {
                // Eine AttributeDefinition steht pro Produkt nur einmal einzelnem Attribut zur Verfügung.
                var attribute = fProduct.Attributes.SingleOrDefault(x =>
                    x.DefinitionId == element.ValueAttribute.DefinitionId);

                // The attribute is null when the product has none of this definition, and
                // SingleOrDefault throws InvalidOperationException when it has more than one.
                var productConfigurationElement =
                    new ProductConfigurationProjectViewElement(element, attribute, fValueSetHelper);

                AddItem(productConfigurationElement);
                AddConnection(parent, productConfigurationElement);

                if (!element.Children.Any()) continue;
                UpdateViewModel(productConfigurationElement, element.Children);
            }
        }
    }
}
