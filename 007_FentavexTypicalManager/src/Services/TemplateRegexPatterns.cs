namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// A helper class to work with regular expressions.
  /// https://stackoverflow.com/questions/1732348/regex-match-open-tags-except-xhtml-self-contained-tags accessed at 2022.07.26
  /// For the IO List: https://www.regular-expressions.info/tutorial.html
  /// https://stackoverflow.com/questions/1732348/regex-match-open-tags-except-xhtml-self-contained-tags accessed at 2023.08.09
  /// </summary>
  public static class TemplateRegexPatterns
  {
    /// <summary>
    /// Matches "&lt;%" followed by the shortest run of characters that are not "&gt;" and then
    /// "&gt;". Tokens therefore cannot contain "&gt;".
    /// </summary>
    private const string FENTAVEX_SCADA_TAG = @"<%[^>]*>";
    private const string NOT_END_CORNER_BRACKET_ALL = @"[^>]*";
  }
}
