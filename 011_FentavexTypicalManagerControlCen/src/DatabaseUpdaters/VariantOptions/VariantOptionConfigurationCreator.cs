/*
 * Builds product configuration data from variant/option migration data.
 * CreateProductConfigurations creates composition elements for each flagged product's variants and
 * variant options and stores them in configurationDto.ProductConfigurationElements, keyed by the
 * variant or variant option. CreateTokens then looks those stored elements up for each item linked
 * to a product, so it expects that dictionary to be filled already.
 * SetProductConfigurationSettings marks attributes, modules and product interfaces as hidden,
 * entry-hidden or mandatory when they have no composition and carry no variant option values. All
 * elements, tokens and settings are produced through MigrationService from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;

internal class VariantOptionConfigurationCreator : VariantOptionUpdaterBase, IVariantOptionConfigurationCreator
{
    public VariantOptionConfigurationCreator(ICompanyStandard companyStandard, IMigrationService migrationService) : base(companyStandard, migrationService)
    {
    }

    public void CreateProductConfigurations(VariantOptionMigrationDto variantOptionDto, ProductConfigurationMigrationDto configurationDto)
    {
        // Stops early only when both Options and Variants are empty; if either one has entries,
        // products are processed.
        if (variantOptionDto.Options.NotAny() && variantOptionDto.Variants.NotAny())
        {
            return;
        }

        foreach (ILibraryProduct product in variantOptionDto.LibraryProducts)
        {
            // Products whose flag in ProductsWithVariantOptionConfiguration is false get no
            // configuration maps.
            if (!variantOptionDto.ProductsWithVariantOptionConfiguration[product.DefinitionId])
            {
                continue;
            }

            CreateConfigurationMaps(product, variantOptionDto, configurationDto);
        }
    }

    private void CreateConfigurationMaps(ILibraryProduct product, IVariantOptionMigrationDto dto, ProductConfigurationMigrationDto configurationDto)
    {
        // Collects this product's variants by matching LibraryProduct against the product's Oid.
        HashSet<VariantME> variants = dto.Variants
            .Where(
                x => x.LibraryProduct == product.Oid).ToHashSet();

        if (variants.NotAny())
        {
            //we only migrate variants for variantoptions.
            return;
        }

        // Pairs each variant with the lookup list item whose Text equals that variant's value in
        // VariantValues. Single throws if no item or more than one item matches. The query is
        // deferred and runs once, in the loop below.
        IEnumerable<(VariantME Variant, ILookUpListItem LookUpListItem)> variantLookUpListItems = variants.Select(
            x => (x, configurationDto.AttributeLookUp
                .LookUpList.ListItems.Single(
                    value => value.Text == configurationDto.VariantValues[x])));

        // The product attribute that carries the variant lookup list; Single requires exactly one
        // attribute with that definition id.
        IAttributeBase productVariantAttribute = product.Product.Attributes.Single(
            x => x.DefinitionId == configurationDto.AttributeLookUp.DefinitionId);

        foreach ((VariantME variant, ILookUpListItem lookUpListItem) in variantLookUpListItems)
        {
            // Each variant gets a root element with no parent and its lookup item as the value.
            // The option loop further down reads these entries, so this loop must run first.
            configurationDto.ProductConfigurationElements[variant] = MigrationService.CreateProductConfigurationCompositionAttribute(
                product.ProductConfiguration, null, productVariantAttribute, lookUpListItem);
        }

        // Only options of this product's variants are handled; the list is trimmed below as shared
        // options are mapped.
        List<VariantOptionME> variantOptions = dto.VariantOptions.Where(x => variants.Contains(x.VariantME)).ToList();

        // With several variants, an option that every variant has gets one shared element instead
        // of one per variant. Example: variants A and B both offer option X, so both
        // VariantOptionMEs map to a single X element with no parent. With one variant this block
        // is skipped.
        if (variants.Count > 1)
        {
            // ToList copies the filtered options before grouping, so removing items from
            // variantOptions inside the loop does not disturb the grouping source.
            foreach (IGrouping<OptionME, VariantOptionME> variantOptionMeGrouping in variantOptions.Where(
                         x => variants.All(
                             v => v.VariantOptionMEs.Select(vo => vo.Option).Contains(x.Option)))
                         .ToList()
                         .GroupBy(x => x.OptionME))
            {
                IAttributeSelect attributeSelect = configurationDto.AttributeSelects[variantOptionMeGrouping.Key];
                IAttributeBase productOptionAttribute = product.Product.Attributes.Single(
                    x => x.DefinitionId == attributeSelect.DefinitionId);

                IProductConfigurationElement configurationComposition = MigrationService.CreateProductConfigurationCompositionAttribute(
                        product.ProductConfiguration, null, productOptionAttribute, true);

                foreach (VariantOptionME variantOption in variantOptionMeGrouping)
                {
                    configurationDto.ProductConfigurationElements[variantOption] = configurationComposition;
                    // Removing shared options keeps the next loop from also creating per-variant
                    // elements for them.
                    variantOptions.Remove(variantOption);
                }
            }
        }

        // Each remaining option gets an element nested under its variant's element. The pairs are
        // materialized first, and AttributeSelects must contain every OptionME.
        foreach ((VariantOptionME variantOption, IAttributeSelect attributeSelect) in variantOptions.Select(x => (x, configurationDto.AttributeSelects[x.OptionME])).ToList())
        {
            IAttributeBase attributeOption = product.Product.Attributes.Single(
                x => x.DefinitionId == attributeSelect.DefinitionId);

            IProductConfigurationElement variantElement = configurationDto.ProductConfigurationElements[variantOption.VariantME];
            configurationDto.ProductConfigurationElements[variantOption] = MigrationService.CreateProductConfigurationCompositionAttribute(product.ProductConfiguration, variantElement, attributeOption, true);
        }
    }

    /// <summary>
    /// Creates tokens that tie each linked, non-new item of a flagged product to the configuration
    /// elements referenced by its variant option values.
    /// </summary>
    public void CreateTokens(IVariantOptionMigrationDto variantOptionDto, IProductConfigurationMigrationDto configurationDto)
    {
        if (variantOptionDto.VariantOptionValues.NotAny())
        {
            return;
        }

        // Groups the values by an "oid_type" key so each linked item finds all of its values with
        // one lookup.
        Dictionary<string, List<IVariantOptionValueME>> variantOptionDictionary = variantOptionDto
            .VariantOptionValues.GroupBy(
                x => GetVariantOptionKey(x.ItemOid, x.ItemType)).ToDictionary(x => x.Key, x => x.ToList());

        foreach (ILibraryProduct? product in variantOptionDto.LibraryProducts)
        {
            if (!variantOptionDto.ProductsWithVariantOptionConfiguration[product.DefinitionId])
            {
                continue;
            }

            // Items that are new are skipped. The linked items are copied to a list before tokens
            // are created.
            foreach (IFentavexOid fentavexOid in MigrationService.GetLinkedItems(product.Product)
                         .OfType<IFentavexOid>().Where(item => !item.IsNew).ToList())
            {
                foreach (IEnumerable<IProductConfigurationElement> collection in GetElements(variantOptionDictionary, configurationDto, fentavexOid))
                {
                    // Each element collection becomes one token set that refers to this single
                    // item.
                    MigrationService.CreateProductConfigurationCompositionTokens(product.ProductConfiguration, collection, new List<IFentavexBase> { fentavexOid });
                }
            }
        }
    }

    /// <summary>
    /// Example: item oid 42 with type id "Attr" gives the key "42_Attr", matching the key built for
    /// linked items in GetElements.
    /// </summary>
    private string GetVariantOptionKey(int itemOid, string typeId)
    {
        return $"{itemOid}_{typeId}";
    }

    private IEnumerable<IEnumerable<IProductConfigurationElement>> GetElements(Dictionary<string, List<IVariantOptionValueME>> variantOptionDictionary,
        IProductConfigurationMigrationDto configurationDto,
        IFentavexOid productItem)
    {
        // With no configuration elements at all, no collections are returned, whatever the values
        // are.
        if (!configurationDto.ProductConfigurationElements.Any())
        {
            return Array.Empty<List<IProductConfigurationElement>>();
        }

        List<IEnumerable<IProductConfigurationElement>> productConfigurationCompositions = new();

        // Items without variant option values yield an empty list, so no tokens are created for
        // them.
        if (!variantOptionDictionary.TryGetValue(GetVariantOptionKey(productItem.Oid, productItem.TypeId), out List<IVariantOptionValueME>? variantOptionValues))
        {
            return productConfigurationCompositions;
        }

        // A copy of the list is passed, so the dictionary's own list is not modified by the
        // removal.
        foreach (IVariantOptionValueME variantOptionValue in RemoveVariantOptionIfVariantIsConfigurationElement(variantOptionValues.ToList(), variantOptionValues.Select(v => v.VariantBaseME).OfType<VariantME>()))
        {
            // The element stored for the value's own variant or variant option; a missing entry
            // makes the indexer fail.
            List<IProductConfigurationElement> elements = new() { configurationDto.ProductConfigurationElements[variantOptionValue.VariantBaseME] };

            if (variantOptionValue.VariantBaseME is VariantOptionME variantOption)
            {
                // For an option value, the variant's element is put first, giving the order
                // [variant element, option element].
                elements.Insert(0, configurationDto.ProductConfigurationElements[variantOption.VariantME]);
            }

            productConfigurationCompositions.Add(elements);
        }

        return productConfigurationCompositions;
    }

    private IEnumerable<IVariantOptionValueME> RemoveVariantOptionIfVariantIsConfigurationElement(ICollection<IVariantOptionValueME> variantOptionValues, IEnumerable<VariantME> variantMEs)
    {
        // An option value is dropped when its variant also appears directly among the values,
        // because the variant value already covers it. The loop walks a copy because Remove
        // changes the collection passed in.
        foreach (IVariantOptionValueME variantOptionValue in variantOptionValues.ToList().Where(variantOptionValue => variantOptionValue.VariantBaseME is VariantOptionME variantOption && variantMEs.Contains(variantOption.VariantME)))
        {
            variantOptionValues.Remove(variantOptionValue);
        }

        return variantOptionValues;
    }

    public void SetProductConfigurationSettings(ProductConfigurationMigrationDto configurationDto)
    {
        foreach (ILibraryProduct product in configurationDto.LibraryProducts)
        {
            SetProductConfigurationSettings(configurationDto, product);
        }
    }

    private void SetProductConfigurationSettings(ProductConfigurationMigrationDto configurationDto, ILibraryProduct product)
    {
        IProductConfiguration configuration = product.ProductConfiguration;

        // Produkt-Attribute
        SetProductConfigurationSettingsProductAttribute(configurationDto, configuration, product);
        
        // Module
        SetProductConfigurationSettingsProductModule(configuration, configurationDto, product.Oid, product.Product.ModuleIos);
        // These module kinds pass a selector for their selection typicals. The IO modules above
        // pass none, so their typical check always sees an empty list and never sets Mandatory.
        SetProductConfigurationSettingsProductModule(configuration, configurationDto, product.Oid, product.Product.ModuleElectricals,
            x => x.SelectionTypicalElectricals);
        SetProductConfigurationSettingsProductModule(configuration, configurationDto, product.Oid, product.Product.ModuleDocuments,
            x => x.SelectionTypicalDocuments);
        SetProductConfigurationSettingsProductModule(configuration, configurationDto, product.Oid, product.Product.ModuleLogicals,
            x => x.SelectionTypicalLogicals);
        SetProductConfigurationSettingsProductModule(configuration, configurationDto, product.Oid, product.Product.ModuleScadas,
            x => x.SelectionTypicalScadas);
        
        // Schnittstellen
        SetProductConfigurationSettingsProductInterface(configuration, configurationDto, product.Oid, product.Product.SelectionProductInterfaces);
    }

    private void SetProductConfigurationSettingsProductAttribute(ProductConfigurationMigrationDto configurationDto, IProductConfiguration configuration, ILibraryProduct product)
    {
        // Attributes in the configuration's attribute group are excluded. When AttributeGroup is
        // null, the comparison is made against null.
        foreach (IAttributeBase? attribute in product.Product.Attributes.Where(
                     x => x.Group != configurationDto.AttributeGroup?.Name))
        {
            // An attribute with no composition and no variant option values is hidden.
            if (CanAddProductConfigurationSettings(configuration, attribute, configurationDto, product.Oid))
            {
                MigrationService.SetProductConfigurationSetting(configuration, attribute, ProductConfigurationSettingType.Hidden);
            }
        }
    }
    
    private void SetProductConfigurationSettingsProductModule<T>(IProductConfiguration configuration, ProductConfigurationMigrationDto configurationDto,
        int productOid, IEnumerable<T> modules, Func<T, IEnumerable<ISelectionTypicalBase>>? typicalSelector = null)
        where T : IModuleBase
    {
        foreach (T module in modules)
        {
            // A module that qualifies itself is hidden as a whole, and its attributes and typicals
            // are not checked.
            if (CanAddProductConfigurationSettings(configuration, module, configurationDto, productOid))
            {
                MigrationService.SetProductConfigurationSetting(configuration, module, ProductConfigurationSettingType.ModuleHidden);

                continue;
            }

            // Otherwise the module is entry-hidden if any of its attributes would qualify.
            if (module.Attributes.Any(
                    attribute => CanAddProductConfigurationSettings(configuration, attribute, configurationDto, productOid)))
            {
                MigrationService.SetProductConfigurationSetting(configuration, module, ProductConfigurationSettingType.EntryHidden);
            }

            // This check runs even after EntryHidden, so one module can receive both EntryHidden
            // and Mandatory.
            var typicals = GetTypicals(typicalSelector, module).ToList();
            if (typicals.Any(
                    typical => CanAddProductConfigurationSettings(configuration, typical, configurationDto, productOid)))
            {
                MigrationService.SetProductConfigurationSetting(configuration, module, ProductConfigurationSettingType.Mandatory);
            }
        }
    }

    private IEnumerable<ISelectionTypicalBase> GetTypicals<T>(Func<T, IEnumerable<ISelectionTypicalBase>>? typicalSelector, T module)
    {
        // A null selector, or a selector that returns null, gives an empty list.
        var typicals = typicalSelector?.Invoke(module);
        typicals ??= new List<ISelectionTypicalBase>();
        return typicals;
    }

    private void SetProductConfigurationSettingsProductInterface(IProductConfiguration configuration, ProductConfigurationMigrationDto configurationDto,
        int productOid, IEnumerable<ISelectionProductInterface> productInterfaces)
    {
        foreach (ISelectionProductInterface selectionProductInterface in productInterfaces)
        {
            // An interface that qualifies is hidden whole; otherwise its pull attributes are
            // checked for PullPropertyHidden.
            if (CanAddProductConfigurationSettings(configuration, selectionProductInterface, configurationDto, productOid))
            {
                MigrationService.SetProductConfigurationSetting(configuration, selectionProductInterface, ProductConfigurationSettingType.ProductInterfaceHidden);

                continue;
            }

            if (selectionProductInterface.SelectionProductInterfaceAttributes.Any(
                    selectionProductInterfaceAttribute =>
                        CanAddProductConfigurationSettings(configuration, selectionProductInterfaceAttribute, configurationDto, productOid)))
            {
                MigrationService.SetProductConfigurationSetting(configuration, selectionProductInterface, ProductConfigurationSettingType.PullPropertyHidden);
            }
        }
    }

    private bool CanAddProductConfigurationSettings(IProductConfiguration configuration, IFentavexBase fentavexBase,
        ProductConfigurationMigrationDto configurationDto, int productOid)
    {
        // True only when no composition exists yet for the item in this configuration and the item
        // has no variant option values for this product.
        return MigrationService.GetProductConfigurationComposition(configuration, fentavexBase).NotAny()
               && !HasVariantOptionValues(configurationDto, productOid, fentavexBase);
    }

    private bool HasVariantOptionValues(ProductConfigurationMigrationDto configurationDto, int productOid, IFentavexBase fentavexBase)
    {
        // Items that are not IFentavexOid are never treated as having values.
        if (fentavexBase is not IFentavexOid fentavexOid)
        {
            return false;
        }

        // Scans the variants of this product (the keys of VariantValues) for a value whose item
        // type id and oid match the item.
        return configurationDto.VariantValues.Where(vv => vv.Key.LibraryProduct == productOid)
            .Any(
                v => v.Key.VariantOptionValuesMEs.Any(
                    vo => vo.ItemType == fentavexOid.TypeId
                          && vo.ItemOid == fentavexOid.Oid));
    }
}
