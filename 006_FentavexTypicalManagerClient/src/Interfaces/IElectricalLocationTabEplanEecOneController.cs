/*
 * Empty internal interface; every member comes from IElectricalLocationTabBaseController
 * unchanged.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface IElectricalLocationTabEplanEecOneController : IElectricalLocationTabBaseController
    {
    }
}
