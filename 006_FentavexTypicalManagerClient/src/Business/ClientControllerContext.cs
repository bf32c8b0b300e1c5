/*
 * Base class for client controllers that gathers the services they commonly use. The constructor
 * resolves the user-control builder, form builder, license manager and image service once from
 * ServiceLocator. The application, progress and form-dialog controllers are instead looked up on
 * every property read. Linker goes through this context's own BusinessLayerServices, which caches
 * it. The static helpers wrap the guards, the locator calls and resource translation.
 */
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Business
{
    public abstract class ClientControllerContext
    {
        protected readonly Business.BusinessLayerServices BusinessServices;

        protected ClientControllerContext()
        {
            // Each context gets its own BusinessLayerServices, so services cached through it are
            // kept per controller, not shared between controllers.
            BusinessServices = new Business.BusinessLayerServices();
            UserControlBuilder = ServiceLocator.Get<IUserControlBuilder>();
            FormBuilder = ServiceLocator.Get<IFormBuilder>();
            LicenseManager = ServiceLocator.Get<ITMLicenseManager>();
            ImageService = ServiceLocator.Get<IImageService>();
        }

        protected IUserControlBuilder UserControlBuilder { get; }

        protected IFormBuilder FormBuilder { get; }

        protected ITMLicenseManager LicenseManager { get; }

        protected IImageService ImageService { get; }

        protected TmLogManager Logger => TmLogManager.Instance;

        protected static T IsNotNull<T>(T value, string name) => Guard.IsNotNull(value, name);

        protected static T CheckArgumentNull<T>(T value, string name) => Guard.ArgumentNotNull(value, name);

        /// <summary>
        /// No backing field is kept, so each read asks the locator again and reflects whatever it
        /// currently returns.
        /// </summary>
        protected ITmClientApplicationController TmClientApplication 
        {
            get { return ServiceLocator.Get<ITmClientApplicationController>(); }
        }

        protected IDialogProgressController DialogProgress 
        {
            get { return ServiceLocator.Get<IDialogProgressController>(); }
        }


        protected IFormDialogController FormDialog 
        {
            get { return ServiceLocator.Get<IFormDialogController>(); }
        }

        protected Interface.BusinessLayer.ILinkerService Linker
        {
            get { return BusinessServices.Linker; }
        }

        protected static T Resolve<T>()
        {
            return ServiceLocator.Resolve<T>();
        }

        /// <summary>
        /// The resource name and arguments are passed unchanged to the resource GetString.
        /// </summary>
        protected static string Translate(string name, params object[] args) => Properties.Resources.GetString(name, args);

        protected static T GetInstance<T>()
        {
            return ServiceLocator.GetInstance<T>();
        }

        /// <summary>
        /// This does the same as GetInstance, since both call ServiceLocator.GetInstance.
        /// </summary>
        protected static T CreateInstance<T>() => ServiceLocator.GetInstance<T>();
    }
}
