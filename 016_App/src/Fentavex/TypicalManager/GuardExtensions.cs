namespace Fentavex.TypicalManager
{
	/// <summary>
	/// The argument check under the name x.Guard("name") that callers use (a member of Guard can't bear its class's name).
	/// </summary>
	public static class GuardExtensions
	{
		public static T Guard<T>(this T value, string name) => TypicalManager.Guard.ArgumentNotNull(value, name);

		public static T CheckIfNull<T>(this T value, string name) => TypicalManager.Guard.ArgumentNotNull(value, name);
	}
}
