using System;

namespace Fentavex.TypicalManager
{
	/// <summary>
	/// Argument checks under the names ThrowIf.ArgumentNull and ThrowIf.Argument.IsNull/IsFalse that callers use.
	/// </summary>
	public static class ThrowIf
	{
		public static void ArgumentNull(object value, string name) => Guard.ArgumentNotNull(value, name);

		public static class Argument
		{
			public static void IsNull(object value, string name) => Guard.ArgumentNotNull(value, name);

			/// <summary>
			/// A false condition is refused with the message.
			/// </summary>
			public static void IsFalse(bool condition, string message)
			{
				if (!condition) throw new ArgumentException(message);
			}
		}
	}
}
