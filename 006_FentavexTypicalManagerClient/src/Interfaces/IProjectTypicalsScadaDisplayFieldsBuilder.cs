using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a project typicals scada display fields builder
    /// </summary>
    public interface IProjectTypicalsScadaDisplayFieldsBuilder
    {
        /// <summary>
        /// Returns the display fields for the scada project typicals grid.
        /// </summary>
        List<GridField> GetDisplayFieldsProjectTypicals();
    }
}
