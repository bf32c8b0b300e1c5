/*
 * Adds nothing to ISoftwareLocationDetailsController; a separate type with the same members.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ILogicalLocationDetailsController : ISoftwareLocationDetailsController
    {
    }
}
