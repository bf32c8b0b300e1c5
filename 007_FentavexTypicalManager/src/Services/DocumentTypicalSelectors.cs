using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Holds no mappings yet; the region marks where class-specific selectors are added.
    /// </summary>
    public static partial class DocumentTypicalSelectors
    {
        #region Class-specific mappings

        #endregion Class-specific mappings
    }
}
