/*
 * Adds no members to ISoftwareLocationDetailsController; only its type name differs.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IScadaLocationDetailsController : ISoftwareLocationDetailsController
    {
    }
}
