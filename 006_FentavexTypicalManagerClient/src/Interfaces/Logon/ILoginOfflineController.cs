/*
 * Starts an offline login or shows the offline deactivation popup, both returning an
 * OfflineResult.
 */
using Fentavex.TypicalManager.Client.Controllers;

namespace Fentavex.TypicalManager.Client.Interfaces.Logon
{
  public interface ILoginOfflineController
  {
    OfflineResult StartOfflineLogin();
    OfflineResult ShowOffLineDeActivationPopup();
  }
}
