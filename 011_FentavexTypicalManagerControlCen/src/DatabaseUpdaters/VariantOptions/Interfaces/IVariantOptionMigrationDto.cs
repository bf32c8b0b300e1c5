/*
 * Describes the data a variant option migration works on: one company standard, the option values,
 * library products, options and variants, and a per-product flag keyed by Guid.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using System.Collections.Generic;
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    public interface IVariantOptionMigrationDto
    {
        ICompanyStandard CompanyStandard { get; }
        /// <summary>
        /// This is exposed as a List, so callers can add or remove values, while the other
        /// collections are only enumerable.
        /// </summary>
        List<IVariantOptionValueME> VariantOptionValues { get; }
        IEnumerable<ILibraryProduct> LibraryProducts { get; }
        IEnumerable<VariantOptionME> VariantOptions { get; }
        IEnumerable<VariantME> Variants { get; }
        /// <summary>
        /// Keyed by product Guid, with a bool for each product.
        /// </summary>
        Dictionary<Guid, bool> ProductsWithVariantOptionConfiguration { get; }
    }
}
