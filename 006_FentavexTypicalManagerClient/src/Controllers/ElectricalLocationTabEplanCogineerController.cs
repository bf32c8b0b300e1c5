/*
 * Drives the Eplan Cogineer/eBuild electrical-location tab. It validates the Cogineer settings
 * when the generate form's OK button is pressed, then gathers the typicals in the tree and writes
 * them through the Cogineer generator. Export mode writes the file to a chosen folder and opens
 * Explorer on it. Simple mode writes it to the user's temp folder and starts the Eplan executable
 * with a command line built from project settings. Tree images and tooltips flag typicals that
 * were not imported on the last import. The "SelectedEplanLocationPath" user setting is written by
 * the settings popup and read by both validation and the Eplan launch.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraTreeList;

    using Ninject;

    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Enums;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Common.UI.Extensions;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
    using Fentavex.TypicalManager.Connector.BeeFinity;
    using Fentavex.TypicalManager.Client.Components.Treelist;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Interfaces.Utils;
    using Fentavex.TypicalManager.Client.Properties;
    using Fentavex.TypicalManager.Client.Utils;

    using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Interface.Enum;

    using Translations = Fentavex.TypicalManager.Client.Properties.Resources;

    internal partial class ElectricalLocationTabEplanCogineerController : ElectricalLocationTabBaseController, IElectricalLocationTabEplanCogineerController
    {
        /// <summary>
        /// The function id and the shared dependencies go to the base controller. The four
        /// Cogineer-specific dependencies pass through NotNull before they are stored. Three of
        /// them are Lazy, so they are only resolved on their first .Value access.
        /// </summary>
        public ElectricalLocationTabEplanCogineerController(
            IElectricalLocationCogineerDisplayFieldsBuilder electricalLocationDisplayFieldsBuilder,
            IAttributeController attributeController,
            IElectricalService electricalService,
            Lazy<IElectricalLocationGenerateController> electricalLocationGenerateController,
            Lazy<ITreeViewService> treeViewService,
            Lazy<IAnalyticsManager> analyticsManager,
            IElectricalGeneratorEplanCogineer electricalGeneratorEplanCogineer,
            IProjectSettingsCogineerController projectSettingsCogineerController,
            Lazy<ICogineerSettingsValidator> cogineerSettingsValidator, 
            Lazy<ICogineerTypicalImageHelper> cogineerTypicalImageHelper)
            : base(TmFunctions.Project_ElectricalLocation_EplanCogineer, electricalLocationDisplayFieldsBuilder, attributeController, electricalService, electricalLocationGenerateController, treeViewService, analyticsManager)
        {
            this.ElectricalGeneratorEplanCogineer = electricalGeneratorEplanCogineer.NotNull("IElectricalGeneratorEplanCogineer");
            this.ProjectSettingsCogineerController = projectSettingsCogineerController.NotNull("IProjectSettingsCogineerController");
            this.CogineerSettingsValidator = cogineerSettingsValidator.NotNull("ICogineerSettingsValidator");
            this.CogineerTypicalImageHelper = cogineerTypicalImageHelper.NotNull("ICogineerTypicalImageHelper");
        }

        /// <summary>
        /// Created on first access and cached in the field, so Generate and
        /// HasValidTypicalSelectionForSilentMode share one instance.
        /// </summary>
        private CogineerGeneratorHelper CogineerGeneratorHelper => this.fCogineerGeneratorHelper ?? (this.fCogineerGeneratorHelper = new CogineerGeneratorHelper());

        public override TreeViewTypes TreeViewTypes => TreeViewTypes.ElectricalLocationEplanCogineer;

        /// <summary>
        /// Generate passes this same literal to GetAllSelectionTypicalElectricals, so the two must
        /// stay identical.
        /// </summary>
        protected override string Manufacturer => "Eplan Cogineer/eBuild";

        protected override IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfPlugin()
        {
            return this.ElectricalService.GetElectricalTemplatesEplanCogineer();
        }

        /// <summary>
        /// This key is separate from "SelectedEplanLocationPath": it stores the output folder, not
        /// the Eplan install path.
        /// </summary>
        protected override string GetGeneratePopupOutputPath()
        {
            return BusinessServices.UserSetting.GetUserSetting("SelectedEplanCogineerGenerateOutputPath");
        }

        protected override void SetGeneratePopupOutputPath(string path)
        {
            BusinessServices.UserSetting.SetUserSetting("SelectedEplanCogineerGenerateOutputPath", path);
        }

        /// <summary>
        /// Returns an empty string and builds nothing; the overload taking the generate form
        /// produces the Cogineer file.
        /// </summary>
        protected override string GenerateElectricalStructure(bool generateSelection, string selectedPath, IList<IEntityBase> collection)
        {
            return string.Empty;
        }

        protected override void OnButtonUserSettingsClick(object sender, EventArgs e)
        {
            this.ShowUserSettingsPopup();
        }

        /// <summary>
        /// isMultiSelect is true only when the typicals span more than one configuration. For
        /// example, typicals from configurations A and B give a count of 2, so it is true.
        /// </summary>
        protected override void Generate(string outputPath)
        {
            var typicals = this.ElectricalService.GetAllSelectionTypicalElectricals("Eplan Cogineer/eBuild");
            var isMultiSelect = this.CogineerGeneratorHelper.GetSelectedConfigurations(typicals).Count > 1;
            this.ElectricalLocationGenerateController.Value.DoGenerateCogineer(this.Manufacturer, outputPath, isMultiSelect);
        }

        /// <summary>
        /// The message is cleared first so a failure from an earlier click does not linger. Normal
        /// mode needs no Cogineer settings. Otherwise four checks run in order (Eplan install path,
        /// target project, macro project, configurator name), and the first non-empty message is
        /// reported, so only one problem shows at a time.
        /// </summary>
        protected override void OnValidateOkButtonClick(object sender, Client.Events.ValidateEventArgs e)
        {
            var generateForm = (IGenerateElectricalLocationForm)sender.NotNull("IGenerateElectricalLocationForm");

            e.Message = string.Empty;

            if (generateForm.GenerationMode == ElectricalGenerationMode.Normal)
            {
                return;
            }

            var message = this.CogineerSettingsValidator.Value.ValidateEplanInstallationLocation(this.GetEplanLocationPathFromUserSettings());
            if (message.IsFilled())
            {
                e.Message = message;
                return;
            }

            message = this.CogineerSettingsValidator.Value.ValidateTargetProjectName(this.Project);
            if (message.IsFilled())
            {
                e.Message = message;
                return;
            }

            message = this.CogineerSettingsValidator.Value.ValidateMacroProjectName(this.Project);
            if (message.IsFilled())
            {
                e.Message = message;
                return;
            }

            message = this.CogineerSettingsValidator.Value.ValidateConfiguratorName(this.Project);
            if (message.IsFilled())
            {
                e.Message = message;
            }
        }

        protected override void OnButtonProjectSettingsClick(object sender, EventArgs e)
        {
            this.ShowProjectSettingsPopup();
        }

        /// <summary>
        /// The empty-selection warning applies only when generating a selection; with the whole
        /// visible tree, an empty list goes on to the generator unchecked.
        /// </summary>
        protected override void GenerateElectricalStructure(IGenerateElectricalLocationForm generateForm)
        {
            var selectedTypicals = this.GetSelectedTypicals(generateForm.GenerateSelection);
            if (generateForm.GenerateSelection && selectedTypicals.IsEmpty())
            {
                FormDialog.ShowWarningDialog(null, Translations.GetString("Warning_NoTypicalGroupIsSelected"));
                return;
            }

            switch (generateForm.SelectedGenerationMode)
            {
                // Silent generation accepts typicals from at most one configuration. The file goes
                // to AppData\Local\Temp under the user profile; the path ends in a backslash
                // because the generator receives a folder. The returned file name is then handed
                // to Eplan.
                case GenerationModes.Simple:
                    if (!this.HasValidTypicalSelectionForSilentMode(selectedTypicals))
                    {
                        break;
                    }

                    var outputPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\AppData\Local\Temp\";
                    var filename = this.GenerateForExport(outputPath, selectedTypicals, true);
                    this.GenerateCogineerSilent(filename);
                    break;
                // Export writes into the folder picked on the form and opens Explorer at the
                // generated file.
                case GenerationModes.Export:
                    var generatedFileName = this.GenerateForExport(generateForm.SelectedGenerateOutputPath, selectedTypicals, false);
                    FileHelper.OpenExplorer(generatedFileName, Translations.GetString("Info_Finished_Generated_Files"));
                    break;
                default:
                    // Any mode other than Simple or Export stops generation with an exception.
                    throw new NotSupportedException("Unknown generation mode selected");
            }
        }

        /// <summary>
        /// The progress dialog wraps the generator call. The finally block closes it even if
        /// Generate throws, so the exception reaches the caller with no dialog left open.
        /// </summary>
        private string GenerateForExport(string outputFolderPath, IList<ISelectionTypicalElectrical> selectedTypicals, bool isSilentGeneration)
        {
            try
            {
                DialogProgress.ShowForm(WaitAction.ExportCogineerFile);
                return this.ElectricalGeneratorEplanCogineer.Generate(outputFolderPath, selectedTypicals, isSilentGeneration); 
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// A collapsed Configuration node gets the open-warning image if any of its typicals fails
        /// the last-import check. A ConfigurationTypical node gets the closed-warning image on the
        /// same check. Every other node falls through to the base images. Each check reads the
        /// first TypicalInstance, so every ConfigurationTypical here is expected to have at least
        /// one instance.
        /// </summary>
        protected override void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (!e.Node.Expanded && e.NodeData is Configuration configuration &&
                configuration.ConfigurationTypicals.Any(
                    configurationTypical =>
                        !this.CogineerTypicalImageHelper.Value.IsTypicalImportedOnLastImport(configurationTypical.TypicalInstances.First().TypicalElectrical.TypicalElectrical)))
            {
                e.ImageKey = "ElectricalTemplateWarningOpen";
                return;
            }

            if (e.NodeData is ConfigurationTypical typical &&
                !this.CogineerTypicalImageHelper.Value.IsTypicalImportedOnLastImport(typical.TypicalInstances.First().TypicalElectrical.TypicalElectrical))
            {
                e.ImageKey = "ElectricalTypicalWarningClosed";
                return;
            }

            base.OnGetUnboundImage(sender, e);
        }

        /// <summary>
        /// Tooltips apply only to FentavexTreeList controls. Because e.Info is assigned in the
        /// finally block, every early return still passes through it, and e.Info is left untouched
        /// when no tooltip was built.
        /// </summary>
        protected override void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is FentavexTreeList treeList))
            {
                return;
            }

            ToolTipControlInfo toolTipInfo = null;

            try
            {
                var hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
                // Tooltips appear only over the Name column.
                if (hitInfo.Column != treeList.Columns["Name"])
                {
                    return;
                }

                // The tooltip key joins the node text and the column field name, so each cell gets
                // its own key. Like the warning image, the configuration tooltip is shown only
                // while the node is collapsed.
                if (hitInfo.Node != null && !hitInfo.Node.Expanded && treeList.GetDataRecordByNode(hitInfo.Node) is Configuration configuration)
                {
                    toolTipInfo = new ToolTipControlInfo(
                        hitInfo.Node?.ToString() + hitInfo.Column.FieldName,
                        this.CogineerTypicalImageHelper.Value.GetCogineerInstanceTemplateImageToolTipText(configuration));
                    return;
                }

                // A collapsed or expanded ConfigurationTypical row gets the tooltip text of the
                // typical electrical behind its first instance.
                if (treeList.GetDataRecordByNode(hitInfo.Node) is ConfigurationTypical typical)
                {
                    toolTipInfo = new ToolTipControlInfo(
                        hitInfo.Node?.ToString() + hitInfo.Column.FieldName,
                        this.CogineerTypicalImageHelper.Value.GetCogineerInstanceTypicalImageToolTipText(typical.TypicalInstances.First().TypicalElectrical.TypicalElectrical));
                }
            }
            finally
            {
                if (toolTipInfo != null)
                {
                    e.Info = toolTipInfo;
                }
            }
        }

        /// <summary>
        /// A new settings control is built on every call, prefilled with the stored Eplan path. Its
        /// save event writes the new path back to the same user setting.
        /// </summary>
        private void ShowUserSettingsPopup()
        {
            var userSettingUc = UserControlBuilder.BuildSystemUserElectricalSettingsUC();
            userSettingUc.SetPath(this.GetEplanLocationPathFromUserSettings());
            userSettingUc.OnSavePath += this.SetEplanLocationPathSettings;
            this.ShowSettingsPopup(userSettingUc as Control);
        }

        /// <summary>
        /// The OK-button validation and GenerateCogineerSilent read this same key, so a path saved
        /// in the popup takes effect at the next generation.
        /// </summary>
        private string GetEplanLocationPathFromUserSettings()
        {
            return BusinessServices.UserSetting.GetUserSetting("SelectedEplanLocationPath");
        }

        private void SetEplanLocationPathSettings(object sender, Client.Events.StringEventArgs e)
        {
            BusinessServices.UserSetting.SetUserSetting("SelectedEplanLocationPath", e.Value);
        }

        private void ShowProjectSettingsPopup()
        {
            this.ShowSettingsPopup(this.ProjectSettingsCogineerController.GetProjectSettingsCogineerUC(this.Project) as Control);
        }

        /// <summary>
        /// The using block disposes the settings form once its modal dialog closes. The form is
        /// built fresh for each popup.
        /// </summary>
        private void ShowSettingsPopup(Control control)
        {
            using (var form = FormBuilder.BuildCogineerSettingsForm())
            {
                form.AddControl(control);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The visible TypicalInstance rows act as the filter. Without a selection, every visible
        /// instance's typical is returned as is. With a selection, selected configurations and
        /// configuration typicals are expanded down to their instances, duplicates are removed, and
        /// only visible typicals are kept. For example, selecting a configuration and also one of
        /// its instances yields that typical once, and a typical hidden by the tree filter is
        /// dropped.
        /// </summary>
        private List<ISelectionTypicalElectrical> GetSelectedTypicals(bool generateSelection)
        {
            var visibleItems = this.TabUC.GetVisibleObjects<IEntityBase>();
            var filteredTypicals = visibleItems.OfType<TypicalInstance>().Select(x => x.TypicalElectrical).ToList();
            if (!generateSelection)
            {
                return filteredTypicals;
            }

            var selectedItems = this.TabUC.GetSelectedItems<IEntityBase>();
            var typicals = new List<ISelectionTypicalElectrical>();
            typicals.AddRange(this.GetSelectedTypicals(selectedItems.OfType<Configuration>()));
            typicals.AddRange(this.GetSelectedTypicals(selectedItems.OfType<ConfigurationTypical>()));
            typicals.AddRange(this.GetSelectedTypicals(selectedItems.OfType<TypicalInstance>()));
            return typicals.Distinct().Where(st => filteredTypicals.Contains(st)).ToList();
        }

        /// <summary>
        /// Shows the warning and returns false when the typicals span two or more configurations;
        /// one configuration or none passes.
        /// </summary>
        private bool HasValidTypicalSelectionForSilentMode(List<ISelectionTypicalElectrical> typicals)
        {
            if (this.CogineerGeneratorHelper.GetSelectedConfigurations(typicals).Count > 1)
            {
                FormDialog.ShowWarningDialog(null, Translations.GetString("Warning_OneTypicalGroupForCogineerSilentGeneration"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each level delegates to the next: configuration, then its configuration typicals, then
        /// their instances, then each instance's TypicalElectrical.
        /// </summary>
        private IEnumerable<ISelectionTypicalElectrical> GetSelectedTypicals(IEnumerable<Configuration> collection)
        {
            return this.GetSelectedTypicals(collection.SelectMany(x => x.ConfigurationTypicals));
        }

        private IEnumerable<ISelectionTypicalElectrical> GetSelectedTypicals(IEnumerable<ConfigurationTypical> collection)
        {
            return this.GetSelectedTypicals(collection.SelectMany(x => x.TypicalInstances));
        }

        private IEnumerable<ISelectionTypicalElectrical> GetSelectedTypicals(IEnumerable<TypicalInstance> collection)
        {
            return collection.Select(x => x.TypicalElectrical);
        }

        /// <summary>
        /// The switches come before the action name, and the action parameters follow it. For
        /// example, WINDOW "Maximized", close-after true, show-warnings false and create-new-macro
        /// true give "/NoSplash /Frame:3 /Auto /Quiet:1 ExecuteCogineerProjectBuilderAction
        /// /macroProjectName: "…" … /exportAllMacros:1".
        /// </summary>
        private void GenerateCogineerSilent(string filename)
        {
            var eplanPath = BusinessServices.UserSetting.GetUserSetting("SelectedEplanLocationPath");

            var arguments = new List<string>
            {
                "/NoSplash",
                "/Frame:" + this.GetFrameValue()
            };

            if (this.Project.GetProjectSetting<bool>("CLOSE_EPLAN_AFTER_GENERATION"))
            {
                arguments.Add("/Auto");
            }

            arguments.Add(this.Project.GetProjectSetting<bool>("SHOW_WARNINGS") ? "/Quiet:0" : "/Quiet:1");

            arguments.Add("ExecuteCogineerProjectBuilderAction");
            // Each name is wrapped in double quotes, and any quotes inside the setting are
            // stripped first so they cannot end the quoted argument early.
            arguments.Add("/macroProjectName: \"" + RemoveQuotes(this.Project.GetProjectSetting<string>("MACRO_PROJECT_NAME")) + "\"");
            arguments.Add("/configuratorName: \"" + RemoveQuotes(this.Project.GetProjectSetting<string>("CONFIGURATION_NAME")) + "\"");
            arguments.Add("/targetProjectName: \"" + RemoveQuotes(this.Project.GetProjectSetting<string>("TARGET_PROJECT_NAME")) + "\"");
            arguments.Add("/xmlfile: \"" + filename + "\"");

            arguments.Add(this.Project.GetProjectSetting<bool>("CREATE_NEW_MACRO") ? "/exportAllMacros:1" : "/exportAllMacros:0");

            var argument = string.Join(" ", arguments);

            try
            {
                // Eplan is started without waiting for it to exit, so this method returns as soon
                // as the process launches.
                Process.Start(eplanPath, argument);
            }
            catch (Exception exception)
            {
                // Win32 error 2 (file not found) means the configured Eplan path does not exist,
                // so the user sees an error dialog instead. Any other failure is rethrown with
                // "throw;", which keeps the original stack trace.
                if ((exception as System.ComponentModel.Win32Exception)?.NativeErrorCode == 2)
                {
                    FormDialog.ShowErrorDialog(null, Translations.GetString("Exception_EplanNotFound"));
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A null setting stays null, and concatenating null leaves an empty string between the
        /// quotes.
        /// </summary>
        private static string RemoveQuotes(string value)
        {
            return value?.Replace("\"", string.Empty);
        }

        /// <summary>
        /// "Maximized" maps to 3 and "Minimized" to 2. Any other value, including null, falls to 0.
        /// </summary>
        private int GetFrameValue()
        {
            switch (this.Project.GetProjectSetting<string>("WINDOW"))
            {
                case "Maximized":
                    return 3;
                case "Minimized":
                    return 2;
                default:
                    return 0;
            }
        }
        
        /// <summary>
        /// The shared builder creates the tab's user control, passing true for this tab.
        /// </summary>
        protected override IElectricalLocationUC BuildElectricalLocationUC()
        {
            return UserControlBuilder.BuildElectricalLocationUC(true);
        }
    }
}
