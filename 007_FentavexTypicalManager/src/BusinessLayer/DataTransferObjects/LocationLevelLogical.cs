/*
 * Declares a sealed subtype of SoftwareLocationLevel that only hands its level to the base
 * constructor, so the type alone sets it apart.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
    public sealed class LocationLevelLogical : SoftwareLocationLevel
    {
        public LocationLevelLogical(LocationLevel level) : base(level)
        {
        }
    }
}
