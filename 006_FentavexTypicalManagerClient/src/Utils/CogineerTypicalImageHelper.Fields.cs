/*
 * Holds the electrical service in a Lazy, so it is created only when Value is first read.
 */
using System;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal sealed partial class CogineerTypicalImageHelper
    {
        private Lazy<IElectricalService> ElectricalService { get; }
    }
}
