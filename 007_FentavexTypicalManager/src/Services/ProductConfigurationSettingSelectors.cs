/*
 * Internal static class whose class-specific mappings region declares no members.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal static class ProductConfigurationSettingSelectors
    {
        #region Class-specific mappings

        #endregion Class-specific mappings
    }
}
