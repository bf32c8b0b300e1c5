/*
 * Internal interface adding no members to ITypicalElectricalConfigurationBaseController from the
 * TypicalConfiguration namespace.
 */
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface ITypicalElectricalConfigurationLibraryController : ITypicalElectricalConfigurationBaseController
    {
    }
}
