extern alias Api;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraSplashScreen;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Logon;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.DataLayer;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// The application object: builds the one kernel, shows the splash and the login form, then creates and runs the
	/// main form for the logged-in user.
	/// </summary>
	public class TmClientApplicationController : Singleton<TmClientApplicationController, ITmClientApplicationController>, ITmClientApplicationController
	{
		private TmClientApplicationController()
		{
		}

		public static ITmClientApplicationController GetInstance() => Instance;

		public bool RemoteCompatibilityMode => new App.ConfigurationSettings().RemoteCompatibilityMode;

		public User LoggedInUser { get; private set; }

		public string Licensee => LicenseManager.LicenseInfo?.CompanyName;

		public IFormPresenterController FormController { get; private set; }
		public Business.BusinessLayerServices BusinessServices { get; } = new Business.BusinessLayerServices();

		public IDatabaseConnectionLogin LoginParameter { get; private set; }

		public ITMLicenseManager LicenseManager => ServiceLocator.Get<ITMLicenseManager>();

		/// <summary>
		/// The user's JSON settings file (saved logins).
		/// </summary>
		public string TmUserSettingsFile =>
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fentavex", "TypicalManager", "UserSettings.json");

		public IHelpController HelpController => ServiceLocator.Get<IHelpController>();

		public ApplicationTimer Timer { get; } = new ApplicationTimer();

		public IAnalyticsManager EventsTracker => ServiceLocator.Get<IAnalyticsManager>();

		/// <summary>
		/// Loads the modules into the kernel, then logs in; a cancelled login or an unknown user ends the program,
		/// otherwise the main form runs until it is closed.
		/// </summary>
		public void Initialize(string[] args)
		{
			LoadModules();

			ShowTmSplashScreen(TmSplashMessageType.Initialize);
			SetSkin(UserLookAndFeel.Default.SkinName);
			CloseTmSplashScreen();

			var loginController = ServiceLocator.Get<ILoginController>();
			var loginInfo = loginController.ShowLoginForm();
			if (loginInfo == null || !OpenMainForm(loginController, loginInfo))
				return;
			Application.Run(FormController.MainForm);
		}

		/// <summary>
		/// The user of the login, whose rights the services then check, and the main form for that user; false when the
		/// database knows no such user.
		/// </summary>
		public bool OpenMainForm(ILoginController loginController, IDatabaseConnectionLogin loginInfo)
		{
			LoginParameter = loginInfo;
			LoggedInUser = loginController.GetLoggedInUser(loginInfo);
			if (LoggedInUser == null)
				return false;
			BusinessServices.User.SetUser(LoggedInUser);

			ShowTmSplashScreen(TmSplashMessageType.Load);
			FormController = ServiceLocator.Get<IFormPresenterController>();
			FormController.CreateMainForm();
			CloseTmSplashScreen();
			return true;
		}

		/// <summary>
		/// The one kernel with the data, XPO, business, common UI, catalogue-connector and report modules and the client's
		/// own; a module already loaded is not loaded again.
		/// </summary>
		public void LoadModules()
		{
			DependencyContainer.Instance.SetupDependencies(false, true);
			DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLayer());
			DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLayerXpo());
			DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
			DependencyContainer.Instance.LoadSingleModule(new DependencyModuleCommonUi());
			DependencyContainer.Instance.LoadSingleModule(new Connector.BeeFinity.DependencyModuleBeeFinity());
			DependencyContainer.Instance.LoadSingleModule(new DevExpressComponent.DependencyModuleDevExpressComponent());
			DependencyContainer.Instance.LoadSingleModule(new Api::Fentavex.TypicalManager.Api.DependencyModuleApi());
			// The client's own module (DependencyModuleTm) is found by scanning this assembly.
			if (!ServiceLocator.Singleton.HasModule(typeof(DependencyModuleTm).FullName))
				ServiceLocator.Singleton.Load(new[] { typeof(TmClientApplicationController).Assembly });
		}

		public void BringToFront() => FormController?.MainForm?.BringToFront();

		public void InstantUpdateFont()
		{
			foreach (Form form in Application.OpenForms)
				form.Font = GetApplicationFont();
		}

		public Font GetApplicationFont() => Control.DefaultFont;

		public void ShowAboutForm()
		{
			using (var form = new AboutForm())
				form.ShowDialog();
		}

		public void SetSkin(string name) => UserLookAndFeel.Default.SkinName = name;

		public void QuitApplication() => Application.Exit();

		public void ShowTmSplashScreen(TmSplashMessageType messageType)
		{
			SplashScreenManager.ShowForm(typeof(TMWaitForm));
			SetTmSplashProgressMessage(messageType);
		}

		public void SetTmSplashProgressMessage(TmSplashMessageType messageType)
			=> SplashScreenManager.Default?.SetWaitFormDescription(messageType.ToString());

		public void CloseTmSplashScreen() => SplashScreenManager.CloseForm();

		public void ApplicationReloadData() => FormController?.ReloadActiveData();

		public void ShowTermsAndConditions()
			=> ServiceLocator.Get<IFormDialogController>().ShowInformationDialog(Client.Properties.Resources.GetString("TermsAndConditions"));
	}
}
