/*
 * Internal static class whose class-specific mappings region declares no members, so it exposes
 * nothing to call.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal static class ProductConfigurationValueSelectors
    {
        #region Class-specific mappings

        #endregion Class-specific mappings
    }
}
