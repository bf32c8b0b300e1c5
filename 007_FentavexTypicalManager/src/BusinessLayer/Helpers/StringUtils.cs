namespace Fentavex.TypicalManager.XpoWrapper
{
	/// <summary>
	/// Separators used when texts of business objects are put together.
	/// </summary>
	internal static class StringUtils
	{
		public const string DoubleBlank = "  ";
	}
}
