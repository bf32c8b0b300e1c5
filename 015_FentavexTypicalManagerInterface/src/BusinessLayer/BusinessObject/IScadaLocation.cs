/*
 * Declares two marker interfaces that add no members beyond what their base interfaces require.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IScadaLocation : ISoftwareLocation
    {
    }

    public interface IIoUnitUtility : IIoUnitBase
    {
    }
}
