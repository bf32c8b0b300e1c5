/*
 * Logical typical controller contract: a software typical controller for TypicalLogical and a form
 * presenter that hands out library and system data grids.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal interface ITypicalLogicalController : ITypicalSoftwareBaseController<TypicalLogical>, IFormPresenter
    {
        BaseGridUC GetLibraryDataTypicalLogical();
        BaseGridUC GetTypicalSystemData();
    }
}
