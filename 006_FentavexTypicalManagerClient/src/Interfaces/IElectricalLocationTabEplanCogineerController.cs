/*
 * Adds no members; gives IElectricalLocationTabBaseController a separate internal type name.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface IElectricalLocationTabEplanCogineerController : IElectricalLocationTabBaseController
    {
    }
}
