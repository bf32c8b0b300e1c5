using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
    /// <summary>
    /// A row of a location screen's level list: the level it offers.
    /// </summary>
    public abstract class LocationLevelDto
    {
        public abstract LocationLevel Level { get; }
    }
}
