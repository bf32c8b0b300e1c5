/*
 * Turns migrated variants and options into attributes: an attribute group, one boolean select
 * attribute per option and one lookup attribute listing the distinct variant names, all stored on
 * the configuration dto. CreateAttributesForConfiguration has to run before
 * AddAttributesToProducts and UpdateTakeOverVariantOptionAttributes, because those two read
 * AttributeGroup, AttributeSelects and AttributeLookUp from the same configuration dto. Products
 * are handled in batches of 25, each in its own unit of work, and each gets the lookup attribute
 * plus the option attributes used by its variants. Two SQL updates then run for the lookup and
 * boolean select attributes under the root library.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static MoreLinq.Extensions.DistinctByExtension;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;

internal class VariantOptionAttributeCreator : VariantOptionUpdaterBase, Interfaces.IVariantOptionAttributeCreator
{
    /// <summary>
    /// Initializes a new instance of the <see cref="VariantOptionAttributeCreator"/> class.
    /// </summary>
    /// <param name="companyStandard">The company standard.</param>
    /// <param name="migrationService">The migration service.</param>
    /// <param name="dataService">The data service.</param>
    /// <exception cref="ArgumentNullException">null</exception>
    public VariantOptionAttributeCreator(ICompanyStandard companyStandard, IMigrationService migrationService, IDataService dataService)
        : base(companyStandard, migrationService)
    {
        // DataService supplies the unit of work that each product batch opens.
        DataService = dataService.ThrowIfNull(nameof(IDataService));
    }

    /// <summary>
    /// Creates the attributes for configuration.
    /// </summary>
    /// <param name="variantOptionDto">The variant option dto.</param>
    /// <param name="configurationDto">The configuration dto.</param>
    public void CreateAttributesForConfiguration(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto)
    {
        // The group is created first because the other two steps pass
        // configurationDto.AttributeGroup to the attributes they create.
        CreateAttributeGroupFormMigration(variantOptionDto, configurationDto);
        CreateBoolAttributesFromOptions(variantOptionDto, configurationDto);
        CreateSelectionListAttributeFromVariant(variantOptionDto, configurationDto);
    }

    /// <summary>
    /// Creates the attribute group form migration.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <param name="configurationDto">The configuration dto.</param>
    private void CreateAttributeGroupFormMigration(VariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        // With neither options nor variants, no group is made, and the next two steps also return
        // early on their own guards.
        if (dto.Options.IsNullOrEmpty() && dto.Variants.IsNullOrEmpty())
        {
            return;
        }

        configurationDto.AttributeGroup = MigrationService.CreateAttributeGroup(dto.CompanyStandard, DESCRIPTION);
    }

    /// <summary>
    /// Creates the bool attributes from options.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <param name="configurationDto">The configuration dto.</param>
    private void CreateBoolAttributesFromOptions(VariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        if (dto.Options.IsNullOrEmpty())
        {
            return;
        }

        // The set starts with the names already taken, and each new name is added after creation,
        // so two options with the same name still get different attribute names from AsUnique.
        var existingNames = dto.ExistingAttributeNames.Distinct().ToHashSet();

        foreach (var optionMe in dto.Options)
        {
            var uniqueName = optionMe.Name.AsUnique(existingNames);
            var attribute = MigrationService.CreateAttributeSelectOfTypeVividBoolean(CompanyStandard, configurationDto.AttributeGroup, uniqueName, optionMe.Description.Clamp(512));

            // Keyed by the option object itself, so GetAttributesToAddToProduct can later find the
            // attribute through a variant option's OptionME.
            configurationDto.AttributeSelects[optionMe] = attribute;

            existingNames.Add(attribute.Name);
        }
    }

    /// <summary>
    /// Creates the selection list attribute from variant.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <param name="configurationDto">The configuration dto.</param>
    private void CreateSelectionListAttributeFromVariant(VariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        if (dto.Variants.IsNullOrEmpty())
        {
            return;
        }

        // Unlike the option attributes, the variant lookup attribute must also avoid existing CAD
        // field names.
        var existingNames = dto.ExistingAttributeNames.Concat(dto.ExistingAttributeCadFieldNames).Distinct().ToHashSet();
        // The lookup list gets its own name, which is made unique separately against the existing
        // lookup list names.
        var lookupListNames = dto.CompanyStandard.AttributeLookUpItemLists.Select(lookupList => lookupList.Name).ToList();

        // Keys compare case-insensitively under the current culture, so "Red" and "red " (after
        // Trim) become one entry.
        var variants = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

        var orderedLibraryProductOids = dto.CompanyStandard.LibraryProducts
            .OrderBy(product => product.SequenceNumber)
            .Select(product => product.Oid);

        // Variants are ordered by the sequence position of their library product, then by their
        // own sequence. The Where runs lazily, so names added in earlier iterations are skipped,
        // and the first variant wins. Example: "a" on the product with sequence 1 and "A" on the
        // product with sequence 2 give one entry, "a", with the first variant's description.
        foreach (var variant in dto.Variants.OrderBy(variant => orderedLibraryProductOids.IndexOf(variant.LibraryProduct)).ThenBy(variant => variant.SequenceNumber).Where(variant => !variants.ContainsKey(variant.Name.Trim())))
        {
            variants.Add(variant.Name.Trim(), variant.Description.Clamp(512));
        }

        // The VARIANT name is made unique twice: once for the attribute name and once for the
        // lookup list name.
        var attributeLookUp = MigrationService.CreateAttributeLookUp(VARIANT.AsUnique(existingNames), VARIANT.AsUnique(lookupListNames), variants, configurationDto.AttributeGroup, DESCRIPTION);

        configurationDto.AttributeLookUp = attributeLookUp;

        // Every variant is mapped, including the ones skipped above. Each gets the dictionary key
        // that Is matches against its trimmed name, or null when none matches.
        foreach (var variant in dto.Variants)
        {
            configurationDto.VariantValues[variant] = variants.FirstOrDefault(v => v.Key.Is(variant.Name.Trim())).Key;
        }
    }

    /// <summary>
    /// Adds the attributes to products.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <param name="configurationDto">The configuration dto.</param>
    public void AddAttributesToProducts(VariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        if (dto.Options.IsNullOrEmpty() && dto.Variants.IsNullOrEmpty())
        {
            return;
        }

        // The products are read in pages of 25. For example, 60 products give pages of 25, 25 and
        // 10, and the loop stops when processed reaches 75 and the page is empty.
        var processed = 0;
        while (true)
        {
            var libraryProductsSkipTake = dto.LibraryProducts.Skip(processed).Take(25).ToList();

            if (libraryProductsSkipTake.IsNullOrEmpty())
            {
                return;
            }

            BatchAddAttributesToProducts(libraryProductsSkipTake, dto, configurationDto);

            processed += 25;
        }
    }

    private void BatchAddAttributesToProducts(IEnumerable<ILibraryProduct> libraryProducts, VariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        // Each batch has its own unit of work, which is disposed when the batch ends. The products
        // and attributes are reloaded through it so that they all belong to it.
        using var unitOfWork = DataService.CreateUnitOfWork();

        foreach (var libraryProduct in libraryProducts.Select(x => MigrationService.GetEntity(typeof(LibraryProduct), x.EntityKey, unitOfWork)).OfType<ILibraryProduct>())
        {
            // Products not flagged as having a variant option configuration are left untouched.
            if (!dto.ProductsWithVariantOptionConfiguration[libraryProduct.DefinitionId])
            {
                continue;
            }

            var validAttributesSkipTake = GetAttributesToAddToProduct(libraryProduct, dto, configurationDto);

            if (validAttributesSkipTake.IsNullOrEmpty())
            {
                continue;
            }

            // Each attribute is fetched again in this unit of work, and any result that is not an
            // IAttributeBase is dropped.
            var entityBases = validAttributesSkipTake.Select(x => MigrationService.GetEntity(typeof(AttributeBase), x.Item1.EntityKey, unitOfWork)).OfType<IAttributeBase>();

            MigrationService.AddAttributesToProduct(libraryProduct, entityBases);

            // After the attributes are added, their definitions on the product get the per-product
            // descriptions. The lookup entry carries a null description and is skipped. Single
            // throws if a definition id matches none or more than one.
            var attributeDefinitions = libraryProduct.Product.Attributes.OfType<IAttributeDefinitionBase>().ToList();

            foreach (var item in validAttributesSkipTake.Where(x => x.Item2.IsNotNullOrEmpty()))
            {
                attributeDefinitions.Single(x => x.DefinitionId == item.Item1.DefinitionId).SetDescription(item.Item2);
            }

            // Changes are saved after each product, not once per batch.
            MigrationService.SaveInUnitOfWork(unitOfWork);
        }
    }

    private List<(IAttributeBase, string)> GetAttributesToAddToProduct(ILibraryProduct libraryProduct, VariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        var validAttributes = new List<(IAttributeBase, string)>();

        if (configurationDto.AttributeLookUp != null)
        {
            // The lookup attribute comes first and has no description.
            validAttributes.Add((configurationDto.AttributeLookUp, null));
        }

        // Takes the options from all of this product's variants, ordered by sequence. DistinctBy
        // keeps the first occurrence, so an option used twice takes the description from its
        // lowest sequence entry.
        foreach (var variantOption in dto.Variants.Where(x => x.LibraryProduct == libraryProduct.Oid).ToList().SelectMany(x => x.VariantOptionMEs).OrderBy(x => x.SequenceNumber).DistinctBy(x => x.OptionME))
        {
            validAttributes.Add((configurationDto.AttributeSelects[variantOption.OptionME], variantOption.Description.Clamp(512)));
        }

        return validAttributes;
    }

    /// <summary>
    /// Updates the take over variant option attributes.
    /// </summary>
    /// <param name="variantOptionDto">The variant option dto.</param>
    /// <param name="configurationDto">The configuration dto.</param>
    public void UpdateTakeOverVariantOptionAttributes(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto)
    {
        // A null lookup means no variants were migrated, so neither update is run.
        if (configurationDto.AttributeLookUp == null)
        {
            return;
        }

        var rootLibrary = configurationDto.CompanyStandard.RootLibraryId;

        // The placeholders are filled in this order: attribute class, lookup definition id,
        // "ATTTOPROD" and the root library id.
        string sqlUpdateTakeOverVariant = string.Format(SQL_QUERY_UPDATE_TAKE_OVER_VARIANT, AttributeClass.LookUp, configurationDto.AttributeLookUp.DefinitionId, "ATTTOPROD", rootLibrary);
        MigrationService.ExecuteNonQuery(sqlUpdateTakeOverVariant);

        // The option update is keyed by the boolean select class only, not by one definition id.
        string sqlUpdateTakeOverOption = string.Format(SQL_QUERY_UPDATE_TAKE_OVER_OPTION, AttributeClass.SelectBoolean, "ATTTOPROD", rootLibrary);
        MigrationService.ExecuteNonQuery(sqlUpdateTakeOverOption);
    }
}
