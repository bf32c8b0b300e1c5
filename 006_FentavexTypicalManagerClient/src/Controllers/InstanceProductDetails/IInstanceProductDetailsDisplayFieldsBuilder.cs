/*
 * Builds the list of grid field definitions for the product detail view.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.InstanceProductDetails
{
    interface IInstanceProductDetailsDisplayFieldsBuilder
    {
        List<GridField> GetProductDetailDisplayFields();
    }
}
