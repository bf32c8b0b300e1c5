/*
 * Supplies the fixed column set for the instance product details grid: a sequence number sorted
 * ascending, then name, description and function text columns, all given true as the fourth
 * argument.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System.Collections.Generic;
    using DevExpress.Data;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Client.Controllers.InstanceProductDetails;

    public sealed class InstanceProductDetailsDisplayFieldsBuilder : IInstanceProductDetailsDisplayFieldsBuilder
    {
        /// <summary>
        /// Implemented explicitly, so it is reachable only through the interface. Each call returns
        /// a new list that callers may change without affecting later calls.
        /// </summary>
        List<GridField> IInstanceProductDetailsDisplayFieldsBuilder.GetProductDetailDisplayFields()
        {
            return new List<GridField>
            {
                new GridField(
                    typeof(int),
                    "SequenceNumber",
                    Resources.Gridheader_SequenceNumber,
                    true,
                    ColumnSortOrder.Ascending,
                    false),
                new GridField(typeof(string), "Name", Resources.Gridheader_Name, true),
                new GridField(typeof(string), "Description", Resources.Gridheader_Description, true),
                new GridField(typeof(string), "Function", Resources.Gridheader_Function, true)
            };
        }
    }
}
