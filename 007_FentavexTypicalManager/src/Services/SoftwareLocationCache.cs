namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

    internal sealed class SoftwareLocationCache : TypicalServiceBase, ILocationLevelProvider
    {
        /// <summary>
        /// Keyed by SoftwareLocationKey, so lookups depend on that type's Equals and GetHashCode.
        /// </summary>
        private Dictionary<LocationLookupBase.SoftwareLocationKey, SoftwareLocation> locationCache;

        private enum SelectionKind
        {
            Logical,
            Scada
        }
    }
}
