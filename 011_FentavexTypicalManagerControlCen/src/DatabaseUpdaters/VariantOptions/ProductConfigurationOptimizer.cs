/*
 * Clears configuration compositions (tokens) from product items of library products whose
 * definition is flagged in ProductsWithVariantOptionConfiguration. For each such product, module
 * attributes and typicals, and interface attributes, lose their compositions when those match the
 * parent module's or interface's compositions exactly. Items whose composition values match the
 * variant values recorded for that library product are cleared as well. All reads and removals go
 * through the inherited MigrationService, and parent-matching runs before the variant-value pass
 * for each product.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions
{
    internal class ProductConfigurationOptimizer : VariantOptionUpdaterBase, IProductConfigurationOptimizer
    {
        public ProductConfigurationOptimizer(ICompanyStandard companyStandard, IVariantOptionUpdaterMigrationService migrationService)
            : base(companyStandard, migrationService)
        {
        }

        public void RemoveUnnecessaryTokens(VariantOptionMigrationDto variantOptionMigrationDto, ProductConfigurationMigrationDto productConfigurationMigrationDto)
        {
            foreach (var libraryProduct in productConfigurationMigrationDto.LibraryProducts)
            {
                // Only library products whose DefinitionId maps to true here are optimized; the
                // rest keep their tokens unchanged.
                if (variantOptionMigrationDto.ProductsWithVariantOptionConfiguration[libraryProduct.DefinitionId])
                {
                    OptimizeConfiguration(productConfigurationMigrationDto, libraryProduct);
                }
            }
        }

        /// <summary>
        /// The five module kinds and the interfaces are handled first; the variant-value pass runs
        /// last, so it sees compositions that are left after parent-matching.
        /// </summary>
        private void OptimizeConfiguration(ProductConfigurationMigrationDto dto, ILibraryProduct libraryProduct)
        {
            var configuration = libraryProduct.ProductConfiguration;

            RemoveTokensFromAttributesAndTypicalsIfSameAsModule(
                configuration,
                libraryProduct.Product.ModuleElectricals,
                x => x.SelectionTypicalElectricals);
            RemoveTokensFromAttributesAndTypicalsIfSameAsModule(
                configuration,
                libraryProduct.Product.ModuleDocuments,
                x => x.SelectionTypicalDocuments);
            RemoveTokensFromAttributesAndTypicalsIfSameAsModule(
                configuration,
                libraryProduct.Product.ModuleLogicals,
                x => x.SelectionTypicalLogicals);
            RemoveTokensFromAttributesAndTypicalsIfSameAsModule(
                configuration,
                libraryProduct.Product.ModuleScadas,
                x => x.SelectionTypicalScadas);
            RemoveTokensFromAttributesAndTypicalsIfSameAsModule(
                configuration,
                libraryProduct.Product.ModuleIos,
                null);
            RemoveTokensFromInterfaceAttributesIfSameAsInterface(
                configuration,
                libraryProduct.Product.SelectionProductInterfaces);

            RemoveTokensFromItemsThatAreAlwaysSelected(dto, configuration, libraryProduct);
        }
        
        /// <summary>
        /// For each module, compares its attributes and, when a selector is given, its typicals
        /// against the module's own compositions. A Remove setting skips the module entirely. A
        /// Part setting skips the attribute comparison, and a Catalog setting skips the typical
        /// comparison.
        /// </summary>
        private void RemoveTokensFromAttributesAndTypicalsIfSameAsModule<T>(
            IProductConfiguration configuration,
            IEnumerable<T> modules,
            System.Func<T, IEnumerable<ISelectionTypicalBase>> typicalSelector)
            where T : IModuleBase
        {
            foreach (var module in modules)
            {
                var settingTypes = MigrationService.GetProductConfigurationSettings(configuration, module).ToList();
                if (settingTypes.Contains(ProductConfigurationSettingType.Remove))
                {
                    continue;
                }

                if (module.Attributes.Any() && !settingTypes.Contains(ProductConfigurationSettingType.Part))
                {
                    var moduleCompositions = MigrationService
                        .GetConfigurationCompositionsForProduct(configuration, module)
                        .ToList();
                    RemoveTokensFromItemsWhereCompositionIsSameAsParent(configuration, moduleCompositions, module.Attributes);
                }

                // A null selector yields an empty list, which makes the typical branch a no-op.
                var typicals = (typicalSelector?.Invoke(module) ?? new List<ISelectionTypicalBase>()).ToList();
                if (typicals.Any() && !settingTypes.Contains(ProductConfigurationSettingType.Catalog))
                {
                    // The module's compositions are fetched again for the typical pass rather than
                    // reusing the list from the attribute pass.
                    var moduleCompositions = MigrationService
                        .GetConfigurationCompositionsForProduct(configuration, module)
                        .ToList();
                    RemoveTokensFromItemsWhereCompositionIsSameAsParent(configuration, moduleCompositions, typicals);
                }
            }
        }

        /// <summary>
        /// A Disable setting skips an interface. A ConsiderAttributes setting keeps its attribute
        /// tokens. Otherwise attributes sharing the interface's exact compositions are cleared.
        /// </summary>
        private void RemoveTokensFromInterfaceAttributesIfSameAsInterface(
            IProductConfiguration configuration,
            IEnumerable<ISelectionProductInterface> interfaces)
        {
            foreach (var productInterface in interfaces)
            {
                var settingTypes = MigrationService.GetProductConfigurationSettings(configuration, productInterface).ToList();
                if (settingTypes.Contains(ProductConfigurationSettingType.Disable))
                {
                    continue;
                }

                var productCompositions = MigrationService
                    .GetConfigurationCompositionsForProduct(configuration, productInterface)
                    .ToList();

                if (productInterface.SelectionProductInterfaceAttributes.Any()
                    && !settingTypes.Contains(ProductConfigurationSettingType.ConsiderAttributes))
                {
                    RemoveTokensFromItemsWhereCompositionIsSameAsParent(
                        configuration,
                        productCompositions,
                        productInterface.SelectionProductInterfaceAttributes);
                }
            }
        }

        private void RemoveTokensFromItemsWhereCompositionIsSameAsParent(
            IProductConfiguration configuration,
            List<IProductConfigurationComposition> parentCompositions,
            IEnumerable<IFentavexBase> productItems)
        {
            // ToList collects every matching item before any removal, so no comparison runs while
            // compositions are being removed.
            foreach (var att in productItems.Where(att => HasSameConfigurationCompositions(configuration, parentCompositions, att)).ToList())
            {
                MigrationService.RemoveCompositionsFromAttribute(configuration, att);
            }
        }

        /// <summary>
        /// Sets match when the counts are equal and each item composition is found in the parent
        /// list. For example, item {A, B} against parent {B, A} matches, while {A, C} against {A,
        /// B} does not, and {A} against {A, B} fails on the count.
        /// </summary>
        private bool HasSameConfigurationCompositions(
            IProductConfiguration configuration,
            List<IProductConfigurationComposition> moduleCompositions,
            IFentavexBase productItem)
        {
            var itemCompositions = MigrationService.GetConfigurationCompositionsForProduct(configuration, productItem).ToList();

            if (itemCompositions.Count != moduleCompositions.Count)
            {
                return false;
            }

            return itemCompositions.All(moduleCompositions.Contains);
        }

        private void RemoveTokensFromItemsThatAreAlwaysSelected(
            ProductConfigurationMigrationDto dto,
            IProductConfiguration configuration,
            ILibraryProduct libraryProduct)
        {
            // Gathers the configuration elements keyed by this library product's variant values;
            // their ValueAttribute values form the set an item must reproduce.
            var elements = dto
                .VariantValues
                .Where(x => x.Key.LibraryProduct == libraryProduct.Oid)
                .ToDictionary(x => x.Key, x => x.Value)
                .Keys
                .Select(x => dto.ProductConfigurationElements[x])
                .ToList();
            var requiredValues = elements.Select(x => x.ValueAttribute).ToList();

            // Items flagged IsNew are never considered, nor are items that CanRemoveCompositions
            // rejects.
            var productItems = MigrationService.GetAllAttributes(libraryProduct.Product)
                .Where(x => !x.IsNew);
            productItems = productItems.Where(item => CanRemoveCompositions(configuration, item));
            foreach (var item in productItems.ToList())
            {
                var itemCompositions = MigrationService.GetConfigurationCompositionsForProduct(configuration, item).ToList();
                // The item needs one composition per element. For example, with two elements
                // holding V1 and V2, an item with two compositions carrying V1 and V2 is cleared.
                // An item with one composition carrying both values fails here.
                if (itemCompositions.Count != elements.Count)
                {
                    continue;
                }

                var allValues = itemCompositions.SelectMany(x => x.ProductConfigurationValues).ToList();
                // The flattened values must match the required list in count, and each must appear
                // in it; otherwise the item keeps its tokens.
                if (allValues.Count != requiredValues.Count || !allValues.All(x => requiredValues.Contains(x)))
                {
                    continue;
                }

                MigrationService.RemoveCompositionsFromAttribute(configuration, item);
            }
        }

        /// <summary>
        /// Any configuration setting on the item blocks removal. When the item is linked to an
        /// owner that is an IFentavexBase, any setting on that owner blocks it as well.
        /// </summary>
        private bool CanRemoveCompositions(IProductConfiguration configuration, IFentavexBase fentavexBase)
        {
            if (MigrationService.GetProductConfigurationSettings(configuration, fentavexBase).Any())
            {
                return false;
            }

            if (fentavexBase is ILinked l && l.GetOwner() is IFentavexBase owner)
            {
                return !MigrationService.GetProductConfigurationSettings(configuration, owner).Any();
            }
            
            return true;
        }
    }
}
