namespace Fentavex.TypicalManager.Services
{
  public static class SortOptions
  {
    /// <summary>
    /// The sign carries the meaning described on each member. Zero is None and is the default.
    /// </summary>
    public enum SortDirection
    {
      /// <summary>
      /// - negative number: identified a column to remove in query
      /// </summary>
      Descending = -1,

      /// <summary>
      /// 0: new content from a list,
      /// </summary>
      None = 0,

      /// <summary>
      /// +1: new serach row from cell with actual filter string,
      /// </summary>
      Ascending = 1,
    }
  }
}
