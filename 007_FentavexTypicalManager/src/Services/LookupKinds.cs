namespace Fentavex.TypicalManager.Services
{
  internal static class LookupKinds
  {
    /// <summary>
    /// Order of the attributes
    /// </summary>
    private enum LookupKind
    {
      /// <summary>
      /// The numbers start at 1, so a default (zero) LookupKind matches no named member.
      /// </summary>
      Low = 1,
      Medium = 2,
      High = 3
    }
  }
}
