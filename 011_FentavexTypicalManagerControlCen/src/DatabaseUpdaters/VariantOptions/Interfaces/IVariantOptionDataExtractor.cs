/*
 * Reads the variant option data for migration from the data store, given a company standard and
 * the library products. It returns the result as a single VariantOptionMigrationDto.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    internal interface IVariantOptionDataExtractor
    {
        VariantOptionMigrationDto GetDataFromDataStore(ICompanyStandard companyStandard,
                                                       IEnumerable<ILibraryProduct> libraryProducts);
    }
}
