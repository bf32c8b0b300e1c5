namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Hands out the accessors of what the program runs with (its assembly, the licensed modules).
	/// </summary>
	internal static class DirectAccessorFactory
	{
		internal static T GetAccessor<T>() where T : new() => new T();
	}
}
