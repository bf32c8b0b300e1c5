/*
 * Supplies the database tree-list user control for the product detail view.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Controllers.InstanceProductDetails
{
    interface IInstanceProductDetailsControllerHelper
    {
        IBaseDBTreeListUC GetProductDetailTreeView();
    }
}
