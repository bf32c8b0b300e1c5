/*
 * Declares a sealed subtype of SoftwareLocationLevel that only hands its level to the base
 * constructor, so the type alone sets it apart.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
    public sealed class LocationLevelScada : SoftwareLocationLevel
    {
        public LocationLevelScada(LocationLevel level) : base(level)
        {
        }
    }
}
