using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Finds the records that point to a referable item.
    /// </summary>
    public interface IReferenceService
    {
        IEnumerable<Reference> FindAllReferences(IReferable referable);

        /// <summary>
        /// The item as it is stored now, or null when it no longer exists.
        /// </summary>
        IReferable RefreshCopy(IReferable referable);
    }
}
