/*
 * Names the import columns for hardware configuration: panel name, I/O station and unit positions
 * and names, coding, product ID and tag ID, plus which column fields are required.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.PresentationLayer
{
    public interface IImportColumnsHardwareConfiguration
    {
        string FieldPanelName { get; }
        string FieldIoStationPosition { get; }
        string FieldIoStationName { get; }
        string FieldIoUnitPosition { get; }
        string FieldIoUnitName { get; }
        string FieldCoding { get; }
        string FieldProductId { get; }
        string FieldTagId { get; }
        IList<string> RequiredColumnFields { get; }
    }
}
