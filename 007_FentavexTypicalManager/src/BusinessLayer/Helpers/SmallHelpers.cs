using System;
using System.Security.Cryptography;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ErrorMessagesContainer
	{
		public const string Object_cannot_be_null = "Object cannot be null";
	}

	internal static class Resources
	{
		public const string ErrorDefinitionIdCannotBeNull = "The definition id cannot be empty";
		public const string ErrorProjectParentProjectIdCantBeNull = "The project of a project product cannot be empty";
	}

	internal static class Constants
	{
		/// <summary>
		/// Keys of the objects that one user at a time edits.
		/// </summary>
		internal static class IsolationHelper
		{
			public const string AttributeFilters = nameof(AttributeFilters);
		}
	}

	internal static class GuidHelper
	{
		/// <summary>
		/// The same two ids always give the same id; the order of the ids matters.
		/// </summary>
		public static Guid Combine(Guid first, Guid second)
		{
			using var md5 = MD5.Create();
			var bytes = new byte[32];
			first.ToByteArray().CopyTo(bytes, 0);
			second.ToByteArray().CopyTo(bytes, 16);
			return new Guid(md5.ComputeHash(bytes));
		}
	}

	internal static class FentavexBaseHelper
	{
		public static void AssertArgument(bool condition, string message)
		{
			if (!condition) throw new ArgumentException(message);
		}
	}

	/// <summary>
	/// The time the business objects stamp on their changes.
	/// </summary>
	internal sealed class CurrentClock
	{
		public static CurrentClock Current { get; } = new CurrentClock();

		public DateTime Now => DateTime.Now;
	}

	internal static class ConfigurationManager
	{
		public static string GetAttributeName(Type type) => type.Name;
	}

	internal static partial class AppServices
	{
		internal static class BoolConverter
		{
			public static bool? ToNullableBool(object value) => value switch
			{
				null => null,
				bool b => b,
				string s when bool.TryParse(s, out var parsed) => parsed,
				string s when int.TryParse(s, out var number) => number != 0,
				IConvertible c when !(c is string) => c.ToInt32(null) != 0,
				_ => null,
			};
		}
	}
}
