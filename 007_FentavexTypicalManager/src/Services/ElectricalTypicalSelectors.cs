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

        /// <summary>
        /// The selection typical an electrical instance was made from; null for another instance.
        /// </summary>
        internal static Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ISelectionTypicalElectrical ToSelectionTypical(IInstanceElectricalTypical instance)
            => (instance as InstanceSelectionTypicalElectricalDE)?.SelectionTypicalElectrical;

        #endregion Class-specific mappings
    }
}
