/*
 * Caption strings kept as public consts; because a const's text is compiled into the code that
 * uses it, changing a caption takes effect in another assembly only after that assembly is
 * rebuilt.
 */
namespace App
{
	public static class ColumnHeaders
	{
		public const string ArticlesHeader = "Articles";

		public const string AttributesHeader = "Attributes";

		public const string CountHeader = "Count";

		public const string DocumentHeader = "Document";

		public const string ElectricalLocationHeader = "Electrical Location";

		public const string EngineeringHeader = "Engineering";

		/// <summary>
		/// Capitalisation varies between headers: some capitalise every word, others only the
		/// first, as here and in 'Project view', so comparisons must use the exact text.
		/// </summary>
		public const string FindReferencesHeader = "Find references";

		public const string GeneralHeader = "General";

		public const string HardwareConfigurationHeader = "Hardware Configuration";

		public const string HardwareStructureHeader = "Hardware structure";

		public const string IoPositionHeader = "I/O Position";

		/// <summary>
		/// This value ends with a trailing space, so 'I/O Panel' without it does not equal it.
		/// </summary>
		public const string IoPanelHeader = "I/O Panel ";

		public const string IoSymbolicHeader = "I/O Symbolic";

		public const string IoUnitAdditionalValuesHeader = "I/O Unit Additional Values";

		public const string LanguageValuesHeader = "Language Values";

		public const string LibraryDataAttributesHeader = "Library Data Attributes";

		public const string LicenseObtainedHeader = "License obtained";

		public const string LogicalLocationHeader = "Logical Location";

		public const string NumericValuesHeader = "Numeric Values";

		public const string ProjectStructureHeader = "Project Structure";

		public const string ProjectViewHeader = "Project view";

		public const string ScadaLocationHeader = "Scada Location";

		public const string TagCodeFormatHeader = "Tag Code Format";

		public const string ValueSetHeader = "Value Set";
	}
}
