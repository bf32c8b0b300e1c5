/*
 * Holds string constants whose values equal their own identifiers through nameof, so renaming a
 * constant also changes the text it stands for, plus one error code kept the same way.
 */
namespace Fentavex.TypicalManager.Const
{
	/// <summary>
	/// Labels of the I/O take-over attribute kinds; each label is the name of its constant.
	/// </summary>
	public static class AttributeConst
	{
		/// <summary>
		/// These are const fields, so other assemblies compile the text into their own code and
		/// only see a changed value after they are rebuilt.
		/// </summary>
		public const string Address = nameof(Address);
		public const string Channel = nameof(Channel);
		public const string Coding = nameof(Coding);
		/// <summary>
		/// Ten additional-value slots with two-digit numbers, so sorting the labels as text still
		/// puts 02 before 10.
		/// </summary>
		public const string IoAdditionalValue01 = nameof(IoAdditionalValue01);
		public const string IoAdditionalValue02 = nameof(IoAdditionalValue02);
		public const string IoAdditionalValue03 = nameof(IoAdditionalValue03);
		public const string IoAdditionalValue04 = nameof(IoAdditionalValue04);
		public const string IoAdditionalValue05 = nameof(IoAdditionalValue05);
		public const string IoAdditionalValue06 = nameof(IoAdditionalValue06);
		public const string IoAdditionalValue07 = nameof(IoAdditionalValue07);
		public const string IoAdditionalValue08 = nameof(IoAdditionalValue08);
		public const string IoAdditionalValue09 = nameof(IoAdditionalValue09);
		public const string IoAdditionalValue10 = nameof(IoAdditionalValue10);
		public const string IoModuleTextId = nameof(IoModuleTextId);
		public const string IoSignalTypeId = nameof(IoSignalTypeId);
		public const string IoSymbolicName = nameof(IoSymbolicName);
		public const string IoSymbolicTextId = nameof(IoSymbolicTextId);
		public const string IoTerminal = nameof(IoTerminal);
		public const string IoType = nameof(IoType);
		public const string IsLocked = nameof(IsLocked);
		public const string IsSpare = nameof(IsSpare);
		public const string ModuleChannelConfiguration = nameof(ModuleChannelConfiguration);
		public const string Name = nameof(Name);
		public const string Position = nameof(Position);
		public const string Priority = nameof(Priority);
		public const string ProductDescription = nameof(ProductDescription);
		public const string ProductFullName = nameof(ProductFullName);
		public const string ProductId = nameof(ProductId);
		public const string ProductName = nameof(ProductName);
		public const string ProductNameExtra = nameof(ProductNameExtra);
		public const string ProductStructureId = nameof(ProductStructureId);
		public const string ProductTagId = nameof(ProductTagId);
		public const string StructureId = nameof(StructureId);
		public const string StructurePath = nameof(StructurePath);
		/// <summary>
		/// Ten tag slots, numbered 01 to 10 like the additional values, so they also sort correctly
		/// as text.
		/// </summary>
		public const string Tag01 = nameof(Tag01);
		public const string Tag02 = nameof(Tag02);
		public const string Tag03 = nameof(Tag03);
		public const string Tag04 = nameof(Tag04);
		public const string Tag05 = nameof(Tag05);
		public const string Tag06 = nameof(Tag06);
		public const string Tag07 = nameof(Tag07);
		public const string Tag08 = nameof(Tag08);
		public const string Tag09 = nameof(Tag09);
		public const string Tag10 = nameof(Tag10);
	}

	/// <summary>
	/// Error codes follow the same nameof pattern, so UnknownValue has the text UnknownValue.
	/// </summary>
	public static class ErrorCode
	{
		public const string UnknownValue = nameof(UnknownValue);
	}
}
