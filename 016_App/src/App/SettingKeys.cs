/*
 * String keys named for selections, output paths, plugins and form layouts, as public consts. Each
 * key is a plain literal, so the stored text, not the constant name, is what any lookup matches.
 * Most values repeat their constant names word for word, but some differ by an underscore or
 * spelling, and those exact strings must be kept. A changed value reaches another assembly only
 * after it is rebuilt.
 */
namespace App
{
	public static class SettingKeys
	{
		/// <summary>
		/// Unlike the rest, these two are short prefixes ending in an underscore, not complete
		/// names.
		/// </summary>
		public const string MemberFieldPrefix = "m_";

		public const string DataFieldPrefix = "d_";

		/// <summary>
		/// Joins two words with an underscore, so its text differs from the constant name.
		/// </summary>
		public const string LayoutSettingTreeState = "LayoutSetting_TreeState";

		public const string SelectedCompanyStandard = "SelectedCompanyStandard";

		public const string ActiveProject = "ActiveProject";

		/// <summary>
		/// The doubled 'd' is in both the name and the value here and in the next key; a lookup
		/// must use it as written.
		/// </summary>
		public const string SelecteddLibraryDataShowAllColumnsKey = "SelecteddLibraryDataShowAllColumnsKey";

		public const string SelecteddLibraryDataShowAllRowsKey = "SelecteddLibraryDataShowAllRowsKey";

		public const string SelectedLibraryDataViewType = "SelectedLibraryDataViewType";

		public const string SelectedLibraryDataTab = "SelectedLibraryDataTab";

		public const string SelectedLibraryProductConfiguration = "SelectedLibraryProductConfiguration";

		public const string SelectedAttributeFilter = "SelectedAttributeFilter";

		public const string SelectedEngineeringShowAllColumnsKey = "SelectedEngineeringShowAllColumnsKey";

		public const string SelectedEngineeringShowAllRowsKey = "SelectedEngineeringShowAllRowsKey";

		public const string SelectedEngineeringTab = "SelectedEngineeringTab";

		public const string SelectedProductConfigurationTab = "SelectedProductConfigurationTab";

		public const string SelectedProjectStructureProductConfiguration = "SelectedProjectStructureProductConfiguration";

		public const string SelectedHardwareProductProductConfiguration = "SelectedHardwareProductProductConfiguration";

		public const string SelectedElectricalLocationTab = "SelectedElectricalLocationTab";

		public const string SelectedPanelRow = "SelectedPanelRow";

		/// <summary>
		/// The Logical block below mirrors this Scada block key for key, with 'Logical' in place of
		/// 'Scada'.
		/// </summary>
		public const string ScadaGenerateFileName = "ScadaGenerateFileName";

		public const string SelectedScadaGenerateOutputPath = "SelectedScadaGenerateOutputPath";

		public const string SelectedScadaGeneratePlugin = "SelectedScadaGeneratePlugin";

		public const string SelectedScadaGenerateSingleFile = "SelectedScadaGenerateSingleFile";

		public const string SelectedScadaGenerateWhat = "SelectedScadaGenerateWhat";

		public const string SelectedScadaGenerateStyle = "SelectedScadaGenerateStyle";

		public const string SelectedScadaGenerateSubFolders = "SelectedScadaGenerateSubFolders";

		public const string TextImportScadaTypicalDirectory = "TextImportScadaTypicalDirectory";

		public const string TextImportScadaTypicalPlugin = "TextImportScadaTypicalPlugin";

		public const string SelectedScadaLocationTab = "SelectedScadaLocationTab";

		public const string LogicalGenerateFileName = "LogicalGenerateFileName";

		public const string SelectedLogicalGenerateOutputPath = "SelectedLogicalGenerateOutputPath";

		public const string SelectedLogicalGeneratePlugin = "SelectedLogicalGeneratePlugin";

		public const string SelectedLogicalGenerateSingleFile = "SelectedLogicalGenerateSingleFile";

		public const string SelectedLogicalGenerateWhat = "SelectedLogicalGenerateWhat";

		public const string SelectedLogicalGenerateStyle = "SelectedLogicalGenerateStyle";

		public const string SelectedLogicalGenerateSubFolders = "SelectedLogicalGenerateSubFolders";

		public const string TextImportLogicalTypicalDirectory = "TextImportLogicalTypicalDirectory";

		public const string TextImportLogicalTypicalPlugin = "TextImportLogicalTypicalPlugin";

		public const string SelectedLogicalLocationTab = "SelectedLogicalLocationTab";

		public const string SelectedEplanLocationPath = "SelectedEplanLocationPath";

		public const string SelectedEplanEecOneGenerateOutputPath = "SelectedEplanEecOneGenerateOutputPath";

		public const string SelectedEplanCogineerGenerateOutputPath = "SelectedEplanCogineerGenerateOutputPath";

		public const string SelectedAutoCadElectricalGenerateOutputPath = "SelectedAutoCadElectricalGenerateOutputPath";

		/// <summary>
		/// The value ends in 'Paht' while the name ends in 'Path'; anything stored under this key
		/// uses the value's spelling.
		/// </summary>
		public const string SelectedSeeElectricalGenerateOutputPath = "SelectedSeeElectricalGenerateOutputPaht";

		public const string SelectedGenerateElectricalLocationsGenerateSelection = "SelectedGenerateElectricalLocationsGenerateSelection";

		public const string SelectedGenerateElectricalLocationsGenerationMode = "SelectedGenerateElectricalLocationsGenerationMode";

		public const string SelectedAutoCadElectricalImportTypicalsPath = "SelectedAutoCadElectricalImportTypicalsPath";

		public const string SelectedEplanEecOneImportTypicalsPath = "SelectedEplanEecOneImportTypicalsPath";

		public const string SelectedEplanCogineerImportTypicalsPath = "SelectedEplanCogineerImportTypicalsPath";

		public const string SelectedSeeElectricalImportTypicalsPath = "SelectedSeeElectricalImportTypicalsPath";

		public const string SelectedDocumentImportTypicalsPath = "SelectedDocumentImportTypicalsPath";

		public const string SelectedImportElectricalTypicalsPlugInManufacturer = "SelectedImportElectricalTypicalsPlugInManufacturer";

		/// <summary>
		/// The value reads 'OutputhPath', not the constant name; lookups match that spelling.
		/// </summary>
		public const string SelectedDocumentOutputPath = "SelectedDocumentOutputhPath";

		public const string MainForm = "MainForm";

		/// <summary>
		/// These four share the FormLayoutSettings prefix and differ only in the last word.
		/// </summary>
		public const string FormLayoutSettingsFormLocation = "FormLayoutSettingsFormLocation";

		public const string FormLayoutSettingsFormSize = "FormLayoutSettingsFormSize";

		public const string FormLayoutSettingsDockManager = "FormLayoutSettingsDockManager";

		public const string FormLayoutSettingsFormWindowState = "FormLayoutSettingsFormWindowState";

		public const string MainFormLayoutSettings = "MainFormLayoutSettings";

		public const string DashboardDesignerForm = "DashboardDesignerForm";

		public const string ImportFormHideEmptyColumnsSetting = "ImportFormHideEmptyColumnsSetting";

		public const string ImportFormActiveFilter = "ImportFormActiveFilter";

		/// <summary>
		/// These two end in '_LastSelected' after an underscore, so their text differs from the
		/// constant names.
		/// </summary>
		public const string ImportExportProjectStructureLastSelected = "ImportExportProjectStructure_LastSelected";

		public const string ImportExportArticleLastSelected = "ImportExportArticle_LastSelected";

		public const string ApplicationSkin = "ApplicationSkin";

		public const string ApplicationLetterSize = "ApplicationLetterSize";

		public const string ExpressionEditorLayoutSettings = "ExpressionEditorLayoutSettings";

		/// <summary>
		/// Written out as the key above plus '_Splitter' or '_ZoomFactor', not joined at run time,
		/// so renaming the parent key leaves these unchanged.
		/// </summary>
		public const string ExpressionEditorLayoutSettingsSplitter = "ExpressionEditorLayoutSettings_Splitter";

		public const string ExpressionEditorLayoutSettingsZoomFactor = "ExpressionEditorLayoutSettings_ZoomFactor";

		public const string DivideIoBySortingLastSelected = "DivideIoBySortingLastSelected";

		public const string FindReferenceFormShowOnTop = "FindReferenceFormShowOnTop";

		public const string AllControls = "AllControls";

		public const string RibbonToolBar = "RibbonToolBar";

		public const string RibbonToolBarPosition = "RibbonToolBarPosition";
	}
}
