using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a project typicals logical display fields builder
    /// </summary>
    public interface IProjectTypicalsLogicalDisplayFieldsBuilder
    {
        /// <summary>
        /// Returns the display fields for the logical project typicals grid.
        /// </summary>
        List<GridField> GetDisplayFieldsProjectTypicals();
    }
}
