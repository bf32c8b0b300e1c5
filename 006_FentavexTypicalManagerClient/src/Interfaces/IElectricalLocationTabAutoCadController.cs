/*
 * Extends IElectricalLocationTabBaseController without adding members, and is visible only inside
 * its assembly.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface IElectricalLocationTabAutoCadController : IElectricalLocationTabBaseController
    {
    }
}
