/*
 * Adds only an in-use getter to ILocationFormatSoftware, mirroring ILocationFormatLogical.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatScada : ILocationFormatSoftware
    {
        bool InUse { get; }
    }
}
