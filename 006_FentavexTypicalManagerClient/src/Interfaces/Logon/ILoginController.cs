using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Client.Interfaces.Logon
{
  public interface ILoginController
  {
    /// <summary>
    /// Both methods take the same connection login data.
    /// </summary>
    bool     ValidatesLoginData(IDatabaseConnectionLogin info);
    User     GetLoggedInUser(IDatabaseConnectionLogin info);

    /// <summary>
    /// Shows the login form; null when it did not end with OK.
    /// </summary>
    LoginInfo ShowLoginForm();
    /// <summary>
    /// Logs in the licence and connects the database; shows the error and gives false when either fails.
    /// </summary>
    bool     CanToAssignApplication(LoginInfo loginInfo);
    void     SaveLoginInfo(LoginInfo info);
  }
}
