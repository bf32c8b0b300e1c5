/*
 * Empty marker interfaces, one per source an attribute take-over can come from, so a take-over's
 * kind is told by which interface it implements.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Attribute
{
    public interface IAttributeTakeOverCompanyStandard : IAttributeTakeOver
    {
    }

    public interface IAttributeTakeOverTag : IAttributeTakeOver
    {
    }

    public interface IAttributeTakeOverProductStructure : IAttributeTakeOver
    {
    }

    public interface IAttributeTakeOverElectricalLocation : IAttributeTakeOver
    {
    }

    /// <summary>
    /// Logical and SCADA locations are both software locations.
    /// </summary>
    public interface IAttributeTakeOverSoftwareLocation : IAttributeTakeOver
    {
    }

    /// <summary>
    /// Implementing this also makes a take-over count as a software location, as the SCADA one
    /// below does.
    /// </summary>
    public interface IAttributeTakeOverLogicalLocation : IAttributeTakeOverSoftwareLocation
    {
    }

    public interface IAttributeTakeOverScadaLocation : IAttributeTakeOverSoftwareLocation
    {
    }
}
