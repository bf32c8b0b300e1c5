/*
 * Holds three Guid identifiers for an I/O entry: its symbolic name, text and signal type.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal class ModuleIoValue : IIoTypeIdentifiers
    {
        public Guid IoSymbolic { get; set; }
        public Guid IoText { get; set; }
        public Guid IoSignalType { get; set; }
    }
}
