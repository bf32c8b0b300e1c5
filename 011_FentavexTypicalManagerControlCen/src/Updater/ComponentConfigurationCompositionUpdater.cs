using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    /// <summary>
    /// Resolves the stored configuration compositions of the company standard's library products again: each
    /// product configuration marks its compositions changed, so they are written anew with the update's commit.
    /// </summary>
    internal class ComponentConfigurationCompositionUpdater
    {
        public void UpdateProductConfigurationCompositions(CompanyStandard companyStandard)
        {
            foreach (var libraryProduct in companyStandard.LibraryProducts)
                libraryProduct.ProductConfiguration?.SetConfigurationCompositionsAsChanged();
        }
    }
}
