/*
 * Declares nothing new: an internal subtype of IElectricalLocationTabBaseController with identical
 * members.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface IElectricalLocationTabSeeElectricalController : IElectricalLocationTabBaseController
    {
    }
}
