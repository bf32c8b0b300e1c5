using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The running client as its controllers reach it: the project view state, the main form's
    /// presenter and the data service that commits the work.
    /// </summary>
    internal static class ClientController
    {
        public static ApplicationContext.ProjectViewState ProjectView => ApplicationContext.Instance.ProjectView;

        public static IFormPresenterController FormController => ServiceLocator.Get<ITmClientApplicationController>().FormController;

        public static class ApplicationController
        {
            public static IDataService UnitOfWork => ServiceLocator.Get<IDataService>();
        }
    }
}
