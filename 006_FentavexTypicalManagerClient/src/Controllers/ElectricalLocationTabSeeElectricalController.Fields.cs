/*
 * Adds the IElectricalGeneratorSeeElectrical generator field, which only construction can assign.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ElectricalLocationTabSeeElectricalController
    {
        private readonly IElectricalGeneratorSeeElectrical fElectricalGeneratorSeeElectrical;
    }
}
