/*
 * Splash screen message kinds passed to the application controller's splash methods.
 */
namespace Fentavex.TypicalManager.Client.Interfaces.Logon
{
  public enum TmSplashMessageType
  {
    DatabaseConnect,
    Load,
    Initialize,
    LoadState,
    Upgrading
  }
}
