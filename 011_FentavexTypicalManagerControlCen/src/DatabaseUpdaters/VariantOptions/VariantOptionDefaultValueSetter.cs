/*
 * Writes initial values into the attributes of one configured attribute group, first on library
 * products and then on products placed in projects, based on which variant and which options the
 * migration data marks as selected. Both public methods do nothing when the configuration has no
 * attribute group. Otherwise they group the variant and option records into dictionaries so each
 * product can find its own selection. For each product the variant lookup attribute is set first,
 * then one select attribute per selected option, and any group attribute left unset is reset to an
 * empty value. Project updates run in a separate context session per project, committed once all
 * of that project's products are handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;

/// <summary>
/// Sets the default values for attributes.
/// </summary>
internal partial class VariantOptionDefaultValueSetter : IVariantOptionDefaultValueSetter
{
    /// <summary>
    /// Initializes a new instance of the <see cref="VariantOptionDefaultValueSetter"/> class.
    /// </summary>
    /// <param name="migrationService">The migration service.</param>
    /// <param name="dataService">The data service.</param>
    internal VariantOptionDefaultValueSetter(IVariantOptionMigrationService migrationService, IDataService dataService)
    {
        Check.HasNoNullReferences(migrationService, nameof(IVariantOptionMigrationService), dataService, nameof(IDataService));

        MigrationService = migrationService;
        DataService = dataService;
    }

    /// <summary>
    /// Gets the data service.
    /// </summary>
    protected IDataService DataService { get; }

    /// <summary>
    /// Sets the default library attribute values.
    /// </summary>
    /// <param name="variantOptionDto">The variant option data.</param>
    /// <param name="configurationDto">The configuration data.</param>
    public void SetDefaultLibraryAttributeValues(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto)
    {
        // Without an attribute group there is no group name to filter attributes by, so no library
        // product is changed.
        if (configurationDto.AttributeGroup is null)
        {
            return;
        }

        // Only the Children of each library product are processed, flattened into one list; the
        // top-level entries themselves are skipped.
        var libraryProducts = variantOptionDto.LibraryProducts.SelectMany(x => x.Children).ToList();
        // Variants are keyed by their LibraryProduct value, which is later matched against a
        // child's Oid.
        var variants = variantOptionDto.Variants.GroupBy(x => x.LibraryProduct).ToDictionary(x => x.Key, x => x.ToList());

        // Options are keyed by the variant they belong to, so the selected variant found for a
        // product can fetch its option list directly.
        var options = variantOptionDto.VariantOptions.GroupBy(x => x.VariantME).ToDictionary(x => x.Key, x => x.ToList());

        foreach (var libraryProduct in libraryProducts)
        {
            SetDefaultValueInLibraryProduct(configurationDto, libraryProduct, variants, options);
        }
    }

    /// <summary>
    /// Sets the default values of attributes on a library product.
    /// </summary>
    /// <param name="configurationDto">The data transfer object.</param>
    /// <param name="libraryProduct">The library product.</param>
    /// <param name="variants">The variants.</param>
    /// <param name="options">The options.</param>
    private void SetDefaultValueInLibraryProduct(ProductConfigurationMigrationDto configurationDto, ILibraryProduct libraryProduct, Dictionary<int, List<VariantME>> variants, Dictionary<VariantME, List<VariantOptionME>> options)
    {
        // This list is the working set: each attribute that receives a value is removed from it,
        // and whatever remains is reset in the finally block.
        var attributes = libraryProduct.Product.Attributes.Where(x => x.Group == configurationDto.AttributeGroup.Name).ToList();

        try
        {
            // A product with no variant records, no selected variant or no variant lookup
            // attribute falls through to the finally block, so all its group attributes end up
            // reset to empty.
            if (!variants.TryGetValue(libraryProduct.Oid, out var productVariants))
            {
                return;
            }

            // If several variants are marked selected, only the first in list order is used.
            var variant = productVariants.FirstOrDefault(x => x.Selected);
            if (variant is null)
            {
                return;
            }

            var variantAttribute = attributes.FirstOrDefault(a => a.DefinitionId == configurationDto.AttributeLookUp.DefinitionId);
            if (variantAttribute is null)
            {
                return;
            }

            MigrationService.SetAttributeValue(variantAttribute, configurationDto.VariantValues[variant]);
            // Removing the attribute stops the finally block from overwriting the value just
            // written.
            attributes.Remove(variantAttribute);

            if (!options.TryGetValue(variant, out var variantOptions))
            {
                return;
            }

            var selectedOptions = variantOptions.Where(x => x.Selected).ToList();

            foreach (var option in selectedOptions)
            {
                // If two options map to the same attribute definition, the first sets and removes
                // it and the second finds nothing, so it is skipped.
                var optionAttribute = attributes.FirstOrDefault(a => a.DefinitionId == configurationDto.AttributeSelects[option.OptionME].DefinitionId);

                if (optionAttribute is not null)
                {
                    MigrationService.SetAttributeValue(optionAttribute, option.Selected);
                    attributes.Remove(optionAttribute);
                }
            }
        }
        finally
        {
            // Runs on every exit path, including the early returns, so attributes that were not
            // given a value are cleared rather than left as they were.
            SetDefaultEmptyValueInAttributes(attributes);
        }
    }

    /// <summary>
    /// Sets the default project attribute values.
    /// </summary>
    /// <param name="variantOptionDto">The variant option data.</param>
    /// <param name="configurationDto">The configuration data.</param>
    public void SetDefaultProjectAttributeValues(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto)
    {
        if (configurationDto.AttributeGroup is null)
        {
            return;
        }

        // Selected variants are keyed by InstanceProduct, which is matched against a product's
        // GlobalId.
        var variantsLookUp = variantOptionDto.SelectedVariants.GroupBy(x => x.InstanceProduct).ToDictionary(x => x.Key, x => x.ToList());
        // Options are keyed by SelectedVariant, which is matched against the chosen variant's Oid.
        var options = variantOptionDto.SelectedOptions.GroupBy(x => x.SelectedVariant).ToDictionary(x => x.Key, x => x.ToList());
        // Keys are upper-cased texts to allow a case-insensitive match; two list items whose texts
        // differ only by case make ToDictionary throw.
        var selectionListItems = configurationDto.AttributeLookUp.LookUpList.ListItems.ToDictionary(x => x.Text.ToUpper());
        // Maps each variant to the list item whose text equals its value regardless of case, e.g.
        // value "Basic" finds the item keyed "BASIC"; a value with no matching item throws here,
        // before any project is touched.
        var selectionLists = configurationDto.VariantValues.ToDictionary(x => x.Key, x => selectionListItems[x.Value.ToUpper()]);
        // Unlike the library method, this uses the top-level library products, not their Children,
        // to decide which project products are processed.
        var libraryProductIds = variantOptionDto.LibraryProducts.Select(x => x.Product.DefinitionId).ToHashSet();

        foreach (var project in variantOptionDto.CompanyStandard.Projects)
        {
            using IContextSession contextSession = DataService.CreateNewContextSession();

            contextSession.StartBulkInsert();

            // Changes are made on the project as loaded into this session, so CommitAllChanges at
            // the end of the iteration covers them.
            IProject projectInContext = contextSession.GetEntityInSession(project);

            // Called before any product is processed, so it sees the project before any attribute
            // value is changed.
            MigrationService.SetUsedElements(projectInContext);

            foreach (var instanceProduct in GetProjectProducts(projectInContext, libraryProductIds))
            {
                SetDefaultValueInInstanceProduct(configurationDto, instanceProduct, variantsLookUp, options, selectionLists);
            }

            // One commit per project; the using declaration disposes the session at the end of
            // each iteration.
            contextSession.CommitAllChanges();
        }
    }

    /// <summary>
    /// Gets the project products.
    /// </summary>
    /// <param name="project">The project.</param>
    /// <param name="libraryProducts">The definition ids of the library products.</param>
    /// <returns>The projects products.</returns>
    private IEnumerable<IProduct> GetProjectProducts(IProject project, HashSet<Guid> libraryProducts)
    {
        // Products come from both ProjectProducts and HardwareProducts, dropping entries without a
        // product; a product present in both lists is processed twice.
        var products = project.ProjectProducts.Where(projectProduct => projectProduct.Product is not null).Select(projectProduct => projectProduct.Product).ToList();
        products.AddRange(project.HardwareProducts.Where(hardwareProduct => hardwareProduct.Product is not null).Select(hardwareProduct => hardwareProduct.Product));

        // The filter is deferred and runs while the caller's loop enumerates it.
        return products.Where(product => libraryProducts.Contains(product.DefinitionId));
    }

    /// <summary>
    /// Sets the default values of attributes on a instance product.
    /// </summary>
    /// <param name="configurationDto">The data transfer object.</param>
    /// <param name="product">The product.</param>
    /// <param name="variants">The variants.</param>
    /// <param name="options">The options.</param>
    /// <param name="selectionLists">The selection list items per variant.</param>
    private void SetDefaultValueInInstanceProduct(ProductConfigurationMigrationDto configurationDto, IProduct product, Dictionary<Guid, List<SelectedVariantME>> variants, Dictionary<int, List<SelectedVariantOptionME>> options, Dictionary<VariantME, ILookUpListItem> selectionLists)
    {
        var attributes = product.Attributes.Where(x => x.Group == configurationDto.AttributeGroup.Name).ToList();

        try
        {
            if (!variants.TryGetValue(product.GlobalId, out var productVariants))
            {
                return;
            }

            // No Selected flag is checked here: every record in SelectedVariants counts as chosen,
            // and the first one for the product is used.
            var selectedVariant = productVariants.FirstOrDefault();

            if (selectedVariant is null)
            {
                return;
            }

            var variantAttribute = attributes.FirstOrDefault(a => a.DefinitionId == configurationDto.AttributeLookUp.DefinitionId);
            if (variantAttribute is null)
            {
                return;
            }

            // The attribute receives the lookup list item itself, taken from the map built in
            // SetDefaultProjectAttributeValues.
            MigrationService.SetAttributeValue(variantAttribute, selectionLists[selectedVariant.VariantME]);
            attributes.Remove(variantAttribute);

            if (!options.TryGetValue(selectedVariant.Oid, out var productOptions))
            {
                return;
            }

            foreach (var option in productOptions)
            {
                var optionAttribute = attributes.FirstOrDefault(a => a.DefinitionId == configurationDto.AttributeSelects[option.VariantOptionME.OptionME].DefinitionId);

                if (optionAttribute is not null)
                {
                    // Every record in SelectedOptions stands for a chosen option, so the value
                    // written is always true.
                    MigrationService.SetAttributeValue(optionAttribute, true);
                    attributes.Remove(optionAttribute);
                }
            }
        }
        finally
        {
            SetDefaultEmptyValueInAttributes(attributes);
        }
    }

    /// <summary>
    /// Clear the attribute value depending on the attribute type.
    /// </summary>
    /// <param name="attributes">The attributes.</param>
    private void SetDefaultEmptyValueInAttributes(IEnumerable<IAttributeBase> attributes)
    {
        foreach (var attribute in attributes)
        {
            // Select attributes are reset to false; every other attribute type is reset to null.
            if (attribute is IAttributeSelect)
            {
                MigrationService.SetAttributeValue(attribute, false);
                continue;
            }
            else
            {
                MigrationService.SetAttributeValue(attribute, null);
                continue;
            }
        }
    }
}
