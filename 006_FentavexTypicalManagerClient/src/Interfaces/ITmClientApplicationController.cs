/*
 * Application controller contract for the client. Initialize takes a string array of arguments. It
 * exposes the logged-in user, licensee, login parameters, licence manager, business services, form
 * and help controllers, a timer, an analytics tracker and the user settings file path. Its methods
 * bring the window to the front, apply fonts and skins, show the about and terms dialogs, show,
 * update and close the splash screen by TmSplashMessageType, reload data and quit.
 */
using System.Drawing;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces.Logon;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ITmClientApplicationController
  {
    void                  Initialize(string[] args);
    bool                  RemoteCompatibilityMode{ get; }
    User                  LoggedInUser { get; }
    string                Licensee { get; }
    IFormPresenterController FormController { get; }
    Business.BusinessLayerServices BusinessServices { get; }
    IDatabaseConnectionLogin LoginParameter { get; }
    ITMLicenseManager LicenseManager { get; }
    string                TmUserSettingsFile { get; }
    IHelpController       HelpController { get; }
    ApplicationTimer      Timer { get; }
    IAnalyticsManager     EventsTracker { get; }

    void                  BringToFront();
    void                  InstantUpdateFont();
    Font                  GetApplicationFont();
    void                  ShowAboutForm();
    void                  SetSkin(string name);
    void                  QuitApplication();
    void                  ShowTmSplashScreen(TmSplashMessageType messageType);
    void                  SetTmSplashProgressMessage(TmSplashMessageType messageType);
    void                  CloseTmSplashScreen();
    void ApplicationReloadData();
    void ShowTermsAndConditions();
  }
}
