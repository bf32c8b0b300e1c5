/*
 * Extends IElectricalLocationDisplayFieldsBuilder without adding any members of its own.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IElectricalLocationCogineerDisplayFieldsBuilder : IElectricalLocationDisplayFieldsBuilder
    {
    }
}
