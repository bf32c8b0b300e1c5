namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Messages of calls that a linker does not support, by their catalogue keys.
  /// </summary>
  internal static class FrameworkMessagesRepository
  {
    public static string NotSupportedGetLinkedOwner => MessageCatalog.Lookup(nameof(NotSupportedGetLinkedOwner));
  }
}
