/*
 * Rebuilds the library tree from a product configuration while keeping the user's selection. It
 * records the ids of selected items, clears the base model and adds a root for the configuration.
 * It then adds the configuration elements depth-first in the base model's order, restoring each
 * element's selected flag by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    /// <inheritdoc />
    public class ProductConfigurationLibraryViewModel : ProductConfigurationBaseViewModel,
        IProductConfigurationLibraryViewModel
    {
        /// <inheritdoc />
        public void UpdateViewModel(IProductConfiguration productConfiguration)
        {
            // ToList is needed because Items is the live list that Clear empties; a deferred query
            // would run after Clear and find nothing.
            var selectedConfigurationValues = Items
                .Where(i => i.Selected)
                .Select(x => x.Id)
                .ToList();

            Clear();

            IProductConfigurationViewElement viewElement =
                new ProductConfigurationLibraryViewElement(productConfiguration.GlobalId,
                    productConfiguration.LibraryProduct.Product.Id);
            AddItem(viewElement);
            UpdateViewModel(viewElement, productConfiguration.RootProductConfigurationElements,
                selectedConfigurationValues);

            // The root is marked selected exactly when no rebuilt item is selected. Example: with
            // kept ids {A}, if an element with id A is rebuilt it is selected again and the root's
            // flag becomes false.
            viewElement.Selected = !Items.Any(x => x.Selected);
        }

        private void UpdateViewModel(IProductConfigurationViewElement parent,
            IEnumerable<IProductConfigurationElement> elements, ICollection<Guid> selectedConfigurationValues)
        {
            foreach (var element in OrderConfigurationElements(elements))
            {
                IProductConfigurationViewElement productConfigurationElement = new ProductConfigurationLibraryViewElement(element);
                productConfigurationElement.Selected =
                    selectedConfigurationValues.Contains(productConfigurationElement.Id);
                AddItem(productConfigurationElement);

                // Recursion follows the link to this element, so every parent comes before its
                // descendants in Items.
                AddConnection(parent, productConfigurationElement);
                if (element.Children.Any())
                    UpdateViewModel(productConfigurationElement, element.Children, selectedConfigurationValues);
            }
        }
    }
}
