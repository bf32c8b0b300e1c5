namespace Fentavex.TypicalManager
{
	/// <summary>
	/// The argument check under the name Check.NotNull that callers use.
	/// </summary>
	public static class Check
	{
		public static T NotNull<T>(T value, string name) => Guard.ArgumentNotNull(value, name);

		/// <summary>
		/// The same check under the name Check.Argument.IsNotNull.
		/// </summary>
		public static class Argument
		{
			public static T IsNotNull<T>(T value, string name) => Guard.ArgumentNotNull(value, name);
		}
	}
}
