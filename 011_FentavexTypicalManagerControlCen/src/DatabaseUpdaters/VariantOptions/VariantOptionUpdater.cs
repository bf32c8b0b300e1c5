/*
 * Migrates the variant options of library products into product configurations through a fixed
 * sequence of phases. UpdateVariantOptionToConfiguration selects products whose configuration
 * already has elements and extracts their variant option data into one DTO. It passes that DTO,
 * with a product configuration DTO built from the same products, through the injected attribute,
 * configuration, optimizer and default value collaborators. Between phases the migration service's
 * unit of work is committed or reloaded, and library products and attributes are refreshed, so
 * each phase works from what the earlier ones saved. SetHasConfiguration records, per product
 * definition, whether a configuration is needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions
{
    internal sealed class VariantOptionUpdater : VariantOptionUpdaterBase
    {
        public VariantOptionUpdater(ICompanyStandard companyStandard, 
            IVariantOptionDataExtractor dataExtractor,
            IVariantOptionAttributeCreator attributeCreator,
            IVariantOptionConfigurationCreator configurationCreator,
            IVariantOptionDefaultValueSetter defaultValueSetter,
            IProductConfigurationOptimizer productConfigurationOptimizer,
            IMigrationService migrationService
            ) :base(companyStandard, migrationService)
        {
            // Each collaborator is checked before it is stored; companyStandard and
            // migrationService go straight to the base constructor.
            dataExtractor.AssertIsNotNull(nameof(IVariantOptionDataExtractor));
            attributeCreator.AssertIsNotNull(nameof(IVariantOptionAttributeCreator));
            configurationCreator.AssertIsNotNull(nameof(IVariantOptionConfigurationCreator));
            defaultValueSetter.AssertIsNotNull(nameof(IVariantOptionDefaultValueSetter));
            productConfigurationOptimizer.AssertIsNotNull(nameof(IProductConfigurationOptimizer));

            DataExtractor = dataExtractor;
            AttributeCreator = attributeCreator;
            ConfigurationCreator = configurationCreator;
            DefaultValueSetter = defaultValueSetter;
            ProductConfigurationOptimizer = productConfigurationOptimizer;
        }

        internal void UpdateVariantOptionToConfiguration(UnitOfWork unitOfWork)
        {
            // Only products whose configuration already has at least one element take part, and
            // the list is materialized so every phase below works on the same set.
            var products = CompanyStandard.LibraryProducts
                           .Where(product => product.ProductConfiguration
                                                    .ProductConfigurationElements.Any())
                           .ToList();

            var variantOptionMigrationDto = DataExtractor.GetDataFromDataStore(CompanyStandard, products);

            var productConfigurationMigrationDto = new ProductConfigurationMigrationDto(CompanyStandard, products);

            AttributeCreator.CreateAttributesForConfiguration(variantOptionMigrationDto, productConfigurationMigrationDto);
            AttributeCreator.UpdateTakeOverVariantOptionAttributes(variantOptionMigrationDto, productConfigurationMigrationDto);

            // The attributes created above are committed first; SetHasConfiguration then runs
            // between this commit and the reload, before attributes are attached to products.
            MigrationService.CommitUnitOfWork();
            SetHasConfiguration(variantOptionMigrationDto, products);
            MigrationService.ReloadUnitOfWork();
            AttributeCreator.AddAttributesToProducts(variantOptionMigrationDto, productConfigurationMigrationDto);
            // After attributes are added, the library products, each child's definition attributes
            // and the caller's changed objects are all reloaded before configurations and tokens
            // are built from them.
            CompanyStandard.ReloadLibraryProducts();

            foreach (var product in CompanyStandard.LibraryProducts.SelectMany(x => x.Children))
                product.ProductDefinition.ReloadAttributes();

            unitOfWork.ReloadChangedObjects();

            ConfigurationCreator.CreateProductConfigurations(variantOptionMigrationDto, productConfigurationMigrationDto);
            ConfigurationCreator.CreateTokens(variantOptionMigrationDto, productConfigurationMigrationDto);
            ConfigurationCreator.SetProductConfigurationSettings(productConfigurationMigrationDto);

            // Unneeded tokens are removed only once tokens and settings exist, and that result is
            // committed before default values are set.
            ProductConfigurationOptimizer.RemoveUnnecessaryTokens(variantOptionMigrationDto, productConfigurationMigrationDto);
            MigrationService.CommitUnitOfWork();

            DefaultValueSetter.SetDefaultLibraryAttributeValues(variantOptionMigrationDto, productConfigurationMigrationDto);
            DefaultValueSetter.SetDefaultProjectAttributeValues(variantOptionMigrationDto, productConfigurationMigrationDto);

            // The final commit saves the default library and project attribute values.
            MigrationService.CommitUnitOfWork();
        }


        private void SetHasConfiguration(
           IVariantOptionMigrationDto variantOptionMigrationDto,
           IEnumerable<ILibraryProduct> products)
        {
            // Maps each product definition id to whether it needs a configuration. Add throws if
            // two products share a DefinitionId.
            var hasConfigurationDict = new Dictionary<Guid, bool>();

            foreach (var product in products)
            {
                var variants = variantOptionMigrationDto.Variants
                                                        .Where(v => v.LibraryProduct == product.Oid)
                                                        .ToList();

                var variantOptions = variantOptionMigrationDto.VariantOptions
                                                              .Where(x => variants.Contains(x.VariantME))
                                                              .ToList();
                // A product with exactly one variant, named "default", that has options needs a
                // configuration only when its attribute count differs from that variant's option
                // value count. For example, 3 attributes and 3 values give false, while 4 and 3
                // give true. Every other case gives true, including several variants, another
                // name, no options or no variants.
                if (variants.Count == 1 && variants.Single().Name == "default" && variantOptions.Any())
                {
                    var hasConfiguration = MigrationService.GetAttributes(product.Product).Count() != variants.Single().VariantOptionValuesMEs.Count;
                    hasConfigurationDict.Add(product.DefinitionId, hasConfiguration);
                }
                else
                {
                    hasConfigurationDict.Add(product.DefinitionId, true);
                }
            }

            // Entries already in the DTO for the same definition id are replaced by these values.
            variantOptionMigrationDto.ProductsWithVariantOptionConfiguration.AddRangeOverwriteExisting(hasConfigurationDict);
        }
    }
}
