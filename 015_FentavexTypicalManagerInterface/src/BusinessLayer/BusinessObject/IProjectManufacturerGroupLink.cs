/*
 * Declares a project's link to a manufacturer group, its manufacturer and the underlying
 * manufacturer group link.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProjectManufacturerGroupLink : IFentavexOid, ILinked
    {
        IManufacturerGroup ManufacturerGroup { get; }
        IManufacturer Manufacturer { get; }

        IManufacturerGroupLink ManufacturerGroupLink { get; }
    }
}
