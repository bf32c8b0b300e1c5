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
  }
}
