using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software location tab manufacturer software display field builder
    /// </summary>
    public interface ISoftwareLocationTabManufacturerDisplayFieldsBuilder
    {
        /// <summary>
        /// Get the display fields for the software template collections usage
        /// </summary>
        /// <param name="templateNameHeader">the template name header</param>
        /// <param name="templateTypeHeader">the template type header</param>
        /// <param name="templateTypes">the template types</param>
        /// <returns>the display fields</returns>
        List<GridField> GetDisplayFieldCollectionValidation( string templateNameHeader, string templateTypeHeader, IEnumerable<ITemplateTypeSoftware> templateTypes);

        /// <summary>
        /// Get the display field for the software location to link usage
        /// </summary>
        /// <returns>the display fields</returns>
        List<GridField> GetDisplayFieldsSoftwareLocationsToLink();

        /// <summary>
        /// Get the display fields for the software locations usage
        /// </summary>
        /// <returns>the display fields</returns>
        List<GridField> GetDisplayFields();
    }
}
