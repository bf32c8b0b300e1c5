/*
 * Adds the IElectricalGeneratorEplanP8EecOne generator field, which only construction can assign.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ElectricalLocationTabEplanEecOneController
    {
        private readonly IElectricalGeneratorEplanP8EecOne fElectricalGeneratorEplanP8EecOne;
    }
}
