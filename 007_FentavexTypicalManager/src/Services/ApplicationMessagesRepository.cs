namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Messages the linkers report to the user, by their catalogue keys.
  /// </summary>
  internal static class ApplicationMessagesRepository
  {
    public static string LogObjectIsInvalid => MessageCatalog.Lookup(nameof(LogObjectIsInvalid));
  }
}
