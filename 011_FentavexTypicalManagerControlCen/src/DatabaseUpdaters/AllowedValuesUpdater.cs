/*
 * Links each lookup attribute of a company standard that has no allowed values yet to every item
 * of its lookup list through the linker service. It gathers three sets of attributes and handles
 * each set in turn with the same private routine. The sets are the lookup attributes on the
 * standard's modules, the lookup attributes on library products and on their IO, document, SCADA,
 * logical and electrical modules, and the lookup attributes that those product attributes name as
 * their relation value attribute.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    public class AllowedValuesUpdater
    {
        public AllowedValuesUpdater(ILinkerService linkService)
        {
            LinkerService = linkService ?? throw new System.ArgumentNullException(nameof(linkService));
        }

        private ILinkerService LinkerService { get; }

        public void CreateAllowedValues(ICompanyStandard companyStandard)
        {
            var modules = companyStandard.Modules.SelectMany(x => x.Attributes).OfType<IAttributeLookUp>();
            // Materialised because this sequence is enumerated twice: once to find relation
            // attributes and once to create allowed values.
            var productModules = GetProductModuleAttributes(companyStandard).ToList();
            var relationParents = GetRelationAttributes(productModules);

            CreateAllowedValues(modules);
            CreateAllowedValues(productModules.OfType<IAttributeLookUp>());
            CreateAllowedValues(relationParents);
        }

        private IEnumerable<IAttributeBase> GetProductModuleAttributes(ICompanyStandard companyStandard)
        {
            var products = companyStandard.LibraryProducts.Select(x => x.Product).ToList();
            var productAttributes = companyStandard.LibraryProducts.SelectMany(x => x.Product.Attributes);

            // Distinct drops an attribute that appears more than once among the module attributes
            // and the product's own attributes, using default equality.
            return GetProductModules(products).SelectMany(x => x.Attributes).Concat(productAttributes).Distinct();
        }

        private IEnumerable<IModuleBase> GetProductModules(IReadOnlyCollection<IProduct> products)
        {
            var result = new List<IModuleBase>();

            result.AddRange(products.SelectMany(x => x.ModuleIos));
            result.AddRange(products.SelectMany(x => x.ModuleDocuments));
            result.AddRange(products.SelectMany(x => x.ModuleScadas));
            result.AddRange(products.SelectMany(x => x.ModuleLogicals));
            result.AddRange(products.SelectMany(x => x.ModuleElectricals));

            return result;
        }

        /// <summary>
        /// Attributes without a relation value attribute are skipped, as are relation targets that
        /// are not lookup attributes.
        /// </summary>
        private IEnumerable<IAttributeLookUp> GetRelationAttributes(IEnumerable<IAttributeBase> attributes)
        {
            return attributes
                .Select(a => a.AttributeRelationValueAttribute)
                .Where(r => r != null)
                .OfType<IAttributeLookUp>()
                .Distinct();
        }

        private void CreateAllowedValues(IEnumerable<IAttributeLookUp> attributes)
        {
            foreach (var attribute in attributes)
            {
                // An attribute that already has any allowed value is left unchanged, so existing
                // choices are not extended.
                if (!attribute.AllowedLookUpValues.Any())
                {
                    foreach (var listItem in attribute.LookUpList.ListItems)
                    {
                        // The casts throw InvalidCastException if the attribute is not an
                        // ILinkedOwner or a list item is not ILinked.
                        LinkerService.Link((ILinkedOwner)attribute, (ILinked)listItem);
                    }
                }
            }
        }
    }
}
