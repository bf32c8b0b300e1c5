/*
 * Keeps the exception texts and the message keys of the business objects; each key's text is the
 * name of its constant.
 */
using System;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Texts of the exceptions the business objects throw.
	/// </summary>
	internal static class ExceptionMessages
	{
		/// <summary>
		/// For example, "Name" gives "Name cannot be changed."
		/// </summary>
		public static string ChangeNotAllowed(string propertyName) => $"{propertyName} cannot be changed.";

		public static string PropertyNotSupported(string propertyPath) => $"Property '{propertyPath}' is not supported.";

		/// <summary>
		/// A null type gives an empty string; otherwise the result is the namespace-qualified name.
		/// </summary>
		public static string GetTypeName(Type type) => type?.FullName ?? string.Empty;
	}

	/// <summary>
	/// Message keys handed to <see cref="MessageCatalog.Lookup"/>.
	/// </summary>
	internal static class TelprMessages
	{
		public const string AlreadyFixed = nameof(AlreadyFixed);
	}

	internal static class FentavexResource
	{
		public const string AcademyCannotDeriveDerived = nameof(AcademyCannotDeriveDerived);
		public const string AcademyCannotCopyDerived = nameof(AcademyCannotCopyDerived);
		public const string CopyNotSupportedForDerived = nameof(CopyNotSupportedForDerived);
		public const string AcademyRemoveDocumentType = nameof(AcademyRemoveDocumentType);
	}

	internal static class Constant
	{
		internal static class Message
		{
			/// <summary>
			/// The key is nested one level deep, so callers write Constant.Message.YouCantRemove.
			/// </summary>
			public const string YouCantRemove = nameof(YouCantRemove);
		}
	}
}
