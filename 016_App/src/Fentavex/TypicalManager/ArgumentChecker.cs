namespace Fentavex.TypicalManager
{
	/// <summary>
	/// The argument check under the name ArgumentChecker.CheckNotNull that callers use.
	/// </summary>
	public static class ArgumentChecker
	{
		public static T CheckNotNull<T>(T value, string name) => Guard.ArgumentNotNull(value, name);
	}
}
