/*
 * Internal static class whose class-specific mappings region declares no members.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal static class ProductConfigurationSelectors
    {
        #region Class-specific mappings

        #endregion Class-specific mappings
    }
}
