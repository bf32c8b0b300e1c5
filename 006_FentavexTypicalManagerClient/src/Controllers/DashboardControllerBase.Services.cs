using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The dashboard service that the constructor resolves.
    /// </summary>
    abstract partial class DashboardControllerBase<T> where T : IBaseGridUC
    {
        protected IDashboardService DashboardService { get; }
    }
}
