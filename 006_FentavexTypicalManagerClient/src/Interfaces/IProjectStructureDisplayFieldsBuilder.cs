using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a project structure display fields builder
    /// </summary>
    public interface IProjectStructureDisplayFieldsBuilder
    {
        /// <summary>
        /// Builds the project structure display fields. configColumns are passed in already built,
        /// and productIdGridLookupUC is the lookup control used for product ids.
        /// </summary>
        List<GridField> GetDisplayFieldsProjectStructure(IProject project, IGridLookUpUC productIdGridLookupUC, List<GridField> configColumns);

        /// <summary>
        /// Get the grid field for the tag code format
        /// </summary>
        /// <param name="dataSource">the data source</param>
        /// <param name="forceUseLookUp">set true when look up has to be shown in grid</param>
        /// <returns>the grid field</returns>
        GridField GetTagCodeFormatItemGridField(IEnumerable<TagCodeFormatItem> dataSource, bool forceUseLookUp);

        /// <summary>
        /// Takes no product names, unlike the product detail builder's overload.
        /// </summary>
        GridFieldLookupData GetProductNameLookUpData();
    }
}
