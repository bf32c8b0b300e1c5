/*
 * Numbers the application's forms. Implicit members count on from the previous member, and
 * explicit values leave gaps. Two runs of ImportToApplication members are defined by offsets from
 * their Import counterparts, so their values move whenever the Import values move. In the current
 * values no two members share a number, and any insertion has to keep it that way.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    public enum TmForms
    {
        None,
        None_DontSave,
        ChangeNameDashboardForm,
        ChangeNameReportsForm,
        MultiplyElectricalLocationsForm,
        MultiplyTemplateElectricalsForm,
        MultiplyIoModulesForm,
        ConfigureIoChannelForm,
        MultiplyLogicalLocationsForm,
        MultiplyScadaLocationsForm,
        ReportDesignerForm,
        DashboardDesignerForm,
        DocumentDesignerForm,
        DashBoardViewerForm,
        ValueSetConfigTypeForm,
        CopyProjectForm,
        CopyPanelForm,
        SoftwareImportForm,
        SpareIOForm,
        SelectModuleIoForm,
        /// <summary>
        /// The explicit 22 leaves 20 and 21 unused. The implicit run that follows ends with
        /// GenerateElectricalLocationForm at 34, and 35 to 40 are unused.
        /// </summary>
        SelectArticleForm = 22,
        SettingsForm,
        AddSubProductForm,
        SelectSpareIOUtilityModuleForm,
        IoAddressingForm,
        TypicalPositionForm,
        GenerateSoftwareLocationForm,
        SelectValueSetValueForm,
        DashboardDataSourceEditorForm,
        TypicalElectricalImportCriteriaForm,
        TypicalDocumentImportCriteriaForm,
        NewSelectionListForm,
        GenerateElectricalLocationForm,

        /// <summary>
        /// 42 is unused. LinkTemplateLogicalForm is 44, so the Import run covers 45
        /// (ImportEngineeringForm) to 53 (ImportHardwareConfigurationForm).
        /// </summary>
        NewAttributeDefinitionForm = 41,
        LinkTemplateScadaForm = 43,
        LinkTemplateLogicalForm = 44,
        ImportEngineeringForm,
        ImportLanguageValuesForm,
        ImportArticleForm,
        ImportElectricalLocationForm,
        ImportNumericValuesForm,
        ImportIoPositionForm,
        ImportValueSetForm,
        ImportHourRegistrationForm,
        ImportHardwareConfigurationForm,
        /// <summary>
        /// Each member here is its Import counterpart plus 10: 45 maps to 55 and 53 maps to 63. The
        /// Import run must end below 55, or an Import member would share a value with
        /// ImportToApplicationEngineeringForm.
        /// </summary>
        ImportToApplicationEngineeringForm = ImportEngineeringForm+10,
        ImportToApplicationLanguageValuesForm = ImportLanguageValuesForm+10,
        ImportToApplicationArticleForm = ImportArticleForm+10,
        ImportToApplicationElectricalLocationForm = ImportElectricalLocationForm+10,
        ImportToApplicationNumericValuesForm = ImportNumericValuesForm+10,
        ImportToApplicationIoPositionForm = ImportIoPositionForm+10,
        ImportToApplicationValueSetForm = ImportValueSetForm+10,
        ImportToApplicationHourRegistrationForm = ImportHourRegistrationForm+10,
        ImportToApplicationHardwareConfigurationForm = ImportHardwareConfigurationForm+10,

        /// <summary>
        /// 64 and 66 to 68 are unused. After 69, the two library-data imports take 70 and 71.
        /// </summary>
        FilterEditForm = 65,
        MultiplyDocumentLocationsForm = 69,
        ImportLibraryDataAttributeForm,
        ImportLibraryDataTaskForm,
        /// <summary>
        /// The offset here is +2, so 70 maps to 72 and 71 maps to 73, right after the pair.
        /// LinkModuleToProduct then continues at 74.
        /// </summary>
        ImportToApplicationLibraryDataAttributeForm = ImportLibraryDataAttributeForm + 2,
        ImportToApplicationLibraryDataTaskForm = ImportLibraryDataTaskForm + 2,
        LinkModuleToProduct,
        /// <summary>
        /// The explicit 77 and 80 leave 75, 76, 78 and 79 unused. The implicit members after 80 run
        /// to SelectIoTypeAndSignalTypeForm at 85.
        /// </summary>
        AttributeRelationsForm= 77,
        CopyCompanyStandardForm=80,
        SelectSourceProductInterface,
        SelectSourceProductInterfaceProject,
        ImportIoSymbolicForm,
        ImportAdditionalValuesForm,
        SelectIoTypeAndSignalTypeForm,
        ImportProjectStructureForm=88,

        /// <summary>
        /// ImportProjectStructureForm is 88, so this member is 89 and FindReferencesForm follows at
        /// 90.
        /// </summary>
        ImportToApplicationProjectStructureIdForm =ImportProjectStructureForm+1,
        FindReferencesForm,
        /// <summary>
        /// The explicit 92 leaves 91 unused. Implicit members continue from here through
        /// InstanceProductDetailsControl at 106.
        /// </summary>
        SelectImportRowReplaceByForm = 92,
        ProductConfigurationLibraryForm,
        LinkProductItemToLabelForm,
        ProductConfigurationProjectForm,
        ManageSelectionListForm,
        AttributeGroups,

        SelectSelectionListValuesForm,
        ImportHardwareStructureForm,
        ImportIoPanel,
        ExportIoPanel,
        LogicalLocationForm,
        ScadaLocationForm,
        Engineering,
        IoPositionForm,
        InstanceProductDetailsControl
    }
}
