/*
 * Ties each ModulePermission value to a list of UserPermission values, built through a dictionary
 * collection initializer. Eight keys are listed: IoDetailed carries 38 permissions, IoSuperSimple
 * 7, Cd, ConfigurationAssistant and PlmIntegration 6 each, ElectricalPlant 2, Mmr only AdminMode,
 * and NeverForbidden an empty list. A lookup is a hash access on the enum key followed by a walk
 * of the returned list; for example, checking AdminMode against the Mmr entry scans a one-item
 * list.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer;

// ReSharper disable CheckNamespace
namespace Fentavex.TypicalManager.Services
    // ReSharper restore CheckNamespace
{
    /// <summary>
    /// Each instance builds its own dictionary and lists when it is constructed, because the field
    /// is an instance field with an initializer rather than a static one, so two maps share no list
    /// objects.
    /// </summary>
    public class ModulePermissionMap
    {
        /// <summary>
        /// The initializer calls Add for each pair, so a repeated key would throw ArgumentException
        /// whenever an instance is constructed. As listed, every UserPermission value sits under
        /// exactly one key, so a search across all lists finds at most one owning ModulePermission.
        /// NeverForbidden maps to an empty list instead of being left out, so looking it up yields
        /// zero permissions rather than a KeyNotFoundException; ModulePermission values with no
        /// entry here do raise that exception through the indexer. The readonly modifier fixes only
        /// the reference, so the dictionary and its lists can still be changed.
        /// </summary>
        private readonly Dictionary<Fentavex.TypicalManager.Interface.Enum.ModulePermission, List<UserPermission>> _modulePermissions = new Dictionary
            <Fentavex.TypicalManager.Interface.Enum.ModulePermission, List<UserPermission>>
        {
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.IoDetailed, new List<UserPermission>
                {
                    UserPermission.Page_MMR,
                    UserPermission.Page_Project,
                    UserPermission.PageSection_ProjectWithHardware,
                    UserPermission.PageSection_ProjectWithSoftware,
                    UserPermission.PageSection_Project_AIODO,
                    UserPermission.AlarmAndEventAssistant,
                    UserPermission.CreateAlarmEvent,
                    UserPermission.PageSection_Audit,
                    UserPermission.IoManagerSubHeadersInFilterForm,
                    UserPermission.IoManagerSubHeadersInDataGrid,
                    UserPermission.IoManagerSubHeadersInAllForms,
                    UserPermission.UI_IOModuleFrontPlate,
                    UserPermission.ExportToDigitaltwin,
                    UserPermission.ExportMeasureDeviceBook,
                    UserPermission.ExportSubsystemIoList,
                    UserPermission.Menu_IOM_DownloadExternalIO,
                    UserPermission.TestSettings,
                    UserPermission.TestNotes,
                    UserPermission.TestExtentSuccessRate,
                    UserPermission.TestExtentIoDialogue,
                    UserPermission.TestExtentLogical,
                    UserPermission.TestExtentMechanical,
                    UserPermission.Spare0Percent,
                    UserPermission.BarcodeGeneration,
                    UserPermission.BarcodeManagementSystemCcName,
                    UserPermission.PageSection_Product,
                    UserPermission.EquipmentUnitTestInformation,
                    UserPermission.ExecuteDistributionsForTestReport,
                    UserPermission.ExportToProjectDocumentation,
                    UserPermission.ExportToCommissioningTest,
                    UserPermission.Page_Project_Task_ReleaseAssistant,
                    UserPermission.Page_Project_Task_ReleaseAssistant_ForPreliminary,
                    UserPermission.Page_Project_Task_ReleaseAssistant_ForReleased,
                    UserPermission.Menu_IOM_UnselectCustomerOwned,
                    UserPermission.Menu_IOM_ImportExternalIO_Spare0Percent,
                    UserPermission.Menu_IOM_DownloadExternalModule,
                    UserPermission.Page_Project_Task_ReportLog,
                    UserPermission.Page_Project_Task_ImportReportLog
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.Mmr, new List<UserPermission>() {
                    UserPermission.AdminMode
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.IoSuperSimple, new List<UserPermission>
                {
                    UserPermission.Page_QualityManagement,
                    UserPermission.PageSection_QualityAssistant,
                    UserPermission.Page_Project_Task_UpdateIoAssistant,
                    UserPermission.Page_Project_Task_CreateBomFromCollection,
                    UserPermission.Page_Project_Task_CreateBomFromIo,
                    UserPermission.Page_Project_Task_EditBomCollection,
                    UserPermission.Page_Project_Task_SalesDocument_SalesBom
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.Cd, new List<UserPermission>
                {
                    UserPermission.Page_Project_Task_Producer,
                    UserPermission.Page_Project_Task_CD_CreateBomFromCollection,
                    UserPermission.Page_Project_Task_CD_CreateBomFromIo,
                    UserPermission.Page_Project_Task_CD_EditBomCollection,
                    UserPermission.Page_Project_Task_SalesDocument_CDBom,
                    UserPermission.Page_Project_Task_BoxInformation
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.ConfigurationAssistant, new List<UserPermission>
                {
                    UserPermission.AlarmConfigurationLimiterAssistant,
                    UserPermission.Page_Admin,
                    UserPermission.Page_Admin_ChangeLog,
                    UserPermission.Page_Audit,
                    UserPermission.Page_Project_Task_PhotoGallery,
                    UserPermission.TestExtentApproved
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.PlmIntegration, new List<UserPermission>
                {
                    UserPermission.Page_ProductManager_RelatedProducts_PLMPartNumber,
                    UserPermission.Page_Project_Task_CheckProductApplication,
                    UserPermission.Page_Project_Task_ReplaceCoid,
                    UserPermission.Page_Project_Task_AddProductVariants,
                    UserPermission.Page_Project_Task_EditModuleCollections,
                    UserPermission.Page_Project_Task_ModuleTypeOverview
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.ElectricalPlant, new List<UserPermission>
                {
                    UserPermission.Page_Project_Task_CreateDataBookFromIo,
                    UserPermission.Page_Project_Task_UploadFiles
                }
            },
            {
                Fentavex.TypicalManager.Interface.Enum.ModulePermission.NeverForbidden, new List<UserPermission>()
            }
        };
    }
}
