using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software location details display fields builder
    /// </summary>
    public interface ISoftwareLocationDetailsDisplayFieldsBuilder
    {
        /// <summary>
        /// Get the display fields for the location levels
        /// </summary>
        /// <returns>the display fields</returns>
        List<GridField> GetDisplayFieldsLocationLevels();

        /// <summary>
        /// Get the display fields for the software templates
        /// </summary>
        /// <returns>the display fields</returns>
        List<GridField> GetDisplayFieldsSoftwareTemplatesLibrary();
    }
}
