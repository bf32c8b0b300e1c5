/*
 * Software location format that adds only an in-use getter, giving it the same shape as
 * ILocationFormatScada.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatLogical : ILocationFormatSoftware
    {
        bool InUse { get; }
    }
}
