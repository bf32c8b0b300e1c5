using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Interfaces.Logon;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Ninject;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// The client's kernel as its start loads it, behind the licence: the test's own licence manager takes every key
    /// (GUIDE.md "The licence"), and the dialogs record their texts instead of waiting for a click. Other value answers
    /// are their type's default (the licence has no fault): a member left without one threw where Mono's message loop
    /// caught it, and Mono then quits the thread's loop, which ended the next test's first dialog unseen.
    /// </summary>
    internal static class ClientKernel
    {
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// The answer the question dialogs give.
        /// </summary>
        public static DialogResult Answer = DialogResult.Yes;

        public static TmClientApplicationController Application => (TmClientApplicationController)TmClientApplicationController.Instance;

        /// <summary>
        /// Disposing the result gives the licence manager and the dialogs their bindings of the start again.
        /// </summary>
        public static IDisposable Load()
        {
            Application.LoadModules();
            ServiceLocator.Resolve<ICurrentUserContext>().ModulePermissions.Clear(); // the licence's modules of a new start: none
            ServiceLocator.Resolve<ProjectService2>().Services.DataContext.SetProject(null); // its active project: none
            Messages.Clear();
            return new Replaced(new Recorder(), typeof(ITMLicenseManager), typeof(IFormDialogController));
        }

        /// <summary>
        /// The program's own licence manager over a licence service and device that take every key and hold just the given
        /// features, until disposed.
        /// </summary>
        public static IDisposable Licence(params string[] features)
        {
            var held = new Held(features);
            return new Replaced(service => service == typeof(ILicenseGateway) ? new Gateway(held) : service == typeof(ITMLicenseManager) ? new TmLicenseManager() : held.Part(service),
                                typeof(ILicenseGateway), typeof(ILicenseManager2), typeof(ITMLicenseManager));
        }

        /// <summary>
        /// The licence service: each licence part that it hands out is the held licence's.
        /// </summary>
        private sealed class Gateway : ILicenseGateway
        {
            private readonly Held fHeld;

            public Gateway(Held held) => fHeld = held;

            public LicenseSpring.ILicenseManager LicenseManager => (LicenseSpring.ILicenseManager)fHeld.Part(typeof(LicenseSpring.ILicenseManager));
            public LicenseSpring.ILicense License => (LicenseSpring.ILicense)fHeld.Part(typeof(LicenseSpring.ILicense));
            public LicenseSpring.ILicenseManager InitializeLicenseManager(LicenseSpring.ExtendedOptions options) => LicenseManager;
            public string GetLicenseKey() => null;
            public string GetDeviceId() => null;
            public LicenseSpring.ILicenseFeature GetLicenseFeature(LicenseSpring.ILicense license, string featureCode) => null;
            public string GetActivationToken() => null;
            public LicenseSpring.ILicenseID GetLicenseId(string licenseKey) => LicenseSpring.LicenseID.FromKey(licenseKey);
            public bool IsTrialLicense() => false;
            public void SetOfflineMode(bool offline) { }
            public void Deactivate() { }
            public void ResetLicense() { }
            public void RefreshLicenseState() { }
            public void SaveLicense() { }
        }

        /// <summary>
        /// A licence that is valid and holds the features; its owner and product are blank, other answers their type's
        /// default or a licence part of the same kind.
        /// </summary>
        private sealed class Held : IInterceptor
        {
            private readonly string[] fFeatures;

            public Held(string[] features) => fFeatures = features;

            public object Part(Type type) => new ProxyGenerator().CreateInterfaceProxyWithoutTarget(type, this);

            public void Intercept(IInvocation invocation)
            {
                var type = invocation.Method.ReturnType;
                if (invocation.Method.Name == nameof(ILicenseManager2.HasFeature))
                    invocation.ReturnValue = fFeatures.Contains((string)invocation.Arguments[1]);
                else if (invocation.Method.Name == nameof(ILicenseManager2.IsLicenseValidAt))
                    invocation.ReturnValue = true;
                else if (type.IsInterface)
                    invocation.ReturnValue = Part(type);
                else if (type != typeof(void) && type != typeof(string))
                    invocation.ReturnValue = Activator.CreateInstance(type);
            }
        }

        /// <summary>
        /// The pointer over the form, as a person's is before a click on it (a wait form handles its input only then), until
        /// disposed.
        /// </summary>
        public static IDisposable PointerOver(Form form)
        {
            var back = new PointerBack();
            Cursor.Position = new System.Drawing.Point(form.Left + form.Width / 2, form.Top + form.Height / 2);
            return back;
        }

        private sealed class PointerBack : IDisposable
        {
            private readonly System.Drawing.Point fPointer = Cursor.Position;

            public void Dispose() => Cursor.Position = fPointer;
        }

        /// <summary>
        /// The services answered by the interceptor (or the given object) until disposed.
        /// </summary>
        internal sealed class Replaced : IDisposable
        {
            private readonly Type[] fServices;
            private readonly List<Ninject.Planning.Bindings.IBinding> fBindings;

            public Replaced(IInterceptor interceptor, params Type[] services)
                : this(service => new ProxyGenerator().CreateInterfaceProxyWithoutTarget(service, interceptor), services)
            {
            }

            public Replaced(Func<Type, object> answer, params Type[] services)
            {
                var kernel = ServiceLocator.Singleton;
                fServices = services;
                fBindings = services.SelectMany(service => kernel.GetBindings(service)).ToList();
                foreach (var service in services)
                    kernel.Rebind(service).ToConstant(answer(service));
            }

            public void Dispose()
            {
                foreach (var service in fServices)
                    ServiceLocator.Singleton.Unbind(service);
                fBindings.ForEach(ServiceLocator.Singleton.AddBinding);
            }
        }

        /// <summary>
        /// A new store with one user, whose profile has every permission, named by a login that the login controller's
        /// path connects to.
        /// </summary>
        public static LoginInfo NewStore(string userName, string password, string server = "(local)")
        {
            var login = new LoginInfo { ServerName = server, DatabaseName = "C" + Guid.NewGuid().ToString("N"), UserName = userName, UserPassword = password, LicenseKey = "test", AuthenticationMode = AuthenticationMode.SQL };
            var data = ServiceLocator.Resolve<IDataService>();
            data.SetDatabaseConnection(login);
            data.CreateXpoDatabaseAndSchema();
            var profile = new UserProfile(data.UnitOfWork) { Name = "All", UserPermissions = string.Join(";", Enum.GetValues(typeof(UserPermission)).Cast<int>()) };
            new User(data.UnitOfWork) { UserName = userName, Password = password, Enabled = true, UserProfile = profile };
            data.CommitAll();
            return login;
        }

        /// <summary>
        /// A company standard of the store with one language, made the active one as selecting it on its screen does.
        /// </summary>
        public static CompanyStandard ActivateNewCompanyStandard(string name)
        {
            var data = ServiceLocator.Resolve<IDataService>();
            var company = new CompanyStandard(data.UnitOfWork) { Name = name };
            new Language(data.UnitOfWork) { Name = "English", CultureKey = "en", CompanyStandard = company };
            data.CommitAll();
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
            return company;
        }

        /// <summary>
        /// A new project of the active company standard, set up by the program's project service and made the active one in
        /// its data context (the switch's team-work part reads 012's T-SQL, which needs SQL Server).
        /// </summary>
        public static Project ActivateNewProject(string name)
        {
            var data = ServiceLocator.Resolve<IDataService>();
            var projects = ServiceLocator.Resolve<IProjectService>();
            var project = new Project(data.UnitOfWork) { Name = name, ProjectId = name };
            projects.InitializeCreatedProject(project);
            data.CommitAll();
            ((ProjectService2)projects).Services.DataContext.SetProject(project);
            return project;
        }

        /// <summary>
        /// Logs in as the login form's OK does and opens the main form, as the start does after the login; the progress
        /// dialog belongs to the login form, as showing it sets.
        /// </summary>
        public static bool Login(LoginInfo login)
        {
            DialogProgressController.Instance.Initialize(ServiceLocator.Get<IFormBuilder>().BuilderLoginForm(new LoginSettings(), string.Empty), typeof(TMWaitForm));
            var loginController = ServiceLocator.Get<ILoginController>();
            return loginController.CanToAssignApplication(login) && Application.OpenMainForm(loginController, login);
        }

        /// <summary>
        /// The controls on a form or control, at every depth.
        /// </summary>
        public static IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private sealed class Recorder : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                Messages.AddRange(invocation.Arguments.OfType<string>());
                if (invocation.Method.ReturnType == typeof(DialogResult))
                    invocation.ReturnValue = Answer;
                else if (invocation.Method.ReturnType.IsEnum)
                    invocation.ReturnValue = Enum.Parse(invocation.Method.ReturnType, Answer.ToString(), true);
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }
    }
}
