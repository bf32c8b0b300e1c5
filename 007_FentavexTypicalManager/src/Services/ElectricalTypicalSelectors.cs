using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Internal and empty; its region is the place for electrical typical selectors.
    /// </summary>
    internal static class ElectricalTypicalSelectors
    {
        #region Class-specific mappings

        #endregion Class-specific mappings
    }
}
