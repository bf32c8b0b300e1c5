/*
 * Adds the AutoCAD electrical generator field; being readonly, it can only be assigned during
 * construction.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ElectricalLocationTabAutoCadController
    {
        private readonly IElectricalGeneratorAutoCad fElectricalGeneratorAutoCad;
    }
}
