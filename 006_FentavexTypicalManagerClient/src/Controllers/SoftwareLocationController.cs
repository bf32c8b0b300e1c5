/*
 * Connects a tab controller and a details controller for one software-location view and runs the
 * software-generation dialog. The constructor wires events of each sub-controller to handlers that
 * forward data to the other; for example, linking or unlinking in the tree reloads the project
 * typicals for the current manufacturer. BuildForm logs a measure point, creates the detail views,
 * creates the main tab view once and shows both, and ReloadData rebuilds through the same path.
 * Generation passes a process gate, claims a team activity for the whole dialog, and binds the
 * form's callbacks to this class. Module-specific settings and location lists come from abstract
 * members that a subclass supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using SelectionMode = Fentavex.TypicalManager.Services.SelectionMode;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract class SoftwareLocationController : BaseController
    {
        protected SoftwareLocationController(ISoftwareLocationDetailsController detailsController,
              ISoftwareLocationTabController tabController)
            : base(GuiView.LAU3P)
        {
            // Both sub-controllers are stored here so that SetEvents, on the next line, can
            // subscribe to them.
            SoftwareLocationDetailsController = detailsController.CheckArgumentNull(nameof(ISoftwareLocationDetailsController));
            SoftwareLocationTabController = tabController.CheckArgumentNull(nameof(ISoftwareLocationTabController));
            // Handlers are subscribed once per instance, here in the constructor, so repeated
            // BuildForm or ReloadData calls do not add them again.
            SetEvents();
        }

        private ISoftwareLocationDetailsController SoftwareLocationDetailsController { get; }
        private ISoftwareLocationTabController SoftwareLocationTabController { get; }
        /// <summary>
        /// Created on the first CreateManufacturerTabs call and then kept, so later refreshes reuse
        /// the same tab view.
        /// </summary>
        private ITabViewUC fMainTabView;
        /// <summary>
        /// Replaced with freshly created detail views on every BuildForm call.
        /// </summary>
        private IBaseUC[] fDetailView;

        private void SetEvents()
        {
            SoftwareLocationDetailsController.TypicalsDivided += TypicalsDivided;
            SoftwareLocationDetailsController.ReloadLocationTreeEventHandler += ReloadLocationTree;

            SoftwareLocationTabController.RefreshProjectTypicals += RefreshProjectTypicals;
            SoftwareLocationTabController.RefreshTemplates += RefreshTemplates;
            SoftwareLocationTabController.RefreshTemplateDetails += RefreshTemplateDetails;
            SoftwareLocationTabController.TreeListFocusedNodeChanged += FocusedNodeChanged;
            SoftwareLocationTabController.AfterTreeSetCellValue += AfterTreeSetCellValue;
            SoftwareLocationTabController.BeforeUnlinkTreeObjects += BeforeUnlinkTreeObjects;
            SoftwareLocationTabController.AfterUnlinkTreeObjects += AfterUnlinkTreeObjects;
            SoftwareLocationTabController.GenerateSoftware += TryGenerateSoftware;
            SoftwareLocationTabController.AfterLinkSources += AfterLinkSources;
        }

        private void RefreshTemplateDetails(object sender, Common.UI.Events.ItemEventArgs<ITemplateSoftware> e)
        {
            SoftwareLocationDetailsController.SetTemplateDetails(e.Item);
        }

        private void AfterLinkSources(object sender, EventArgs e)
        {
            // Linking changes both the location tree and the typicals list, so both are reloaded
            // for the manufacturer currently shown.
            SoftwareLocationTabController.ReloadLocationTree();
            SoftwareLocationDetailsController.ReloadProjectTypicals(SoftwareLocationTabController.Manufacturer);
        }

        private void BeforeUnlinkTreeObjects(object sender, EventArgs e)
        {
            // The template details are cleared before the unlink runs, and the typicals are
            // reloaded after it in AfterUnlinkTreeObjects.
            SoftwareLocationDetailsController.SetTemplateDetails(null);
        }

        private void AfterUnlinkTreeObjects(object sender, EventArgs e)
        {
            SoftwareLocationDetailsController.ReloadProjectTypicals(SoftwareLocationTabController.Manufacturer);
        }

        private void AfterTreeSetCellValue(object sender, Common.UI.Events.AfterTreeSetCellValueEventArgs e)
        {
            SoftwareLocationDetailsController.AfterTreeSetCellValue(sender, e);
        }

        private void FocusedNodeChanged(object sender, IType nodeItem)
        {
            SoftwareLocationDetailsController.TreeListNodeChanged(sender, nodeItem);
        }

        private void ReloadLocationTree(object sender, EventArgs e)
        {
            SoftwareLocationTabController.ReloadLocationTree();
        }

        private void RefreshTemplates(object sender, EventArgs e)
        {
            SoftwareLocationDetailsController.SetTemplateDataSource(SoftwareLocationTabController.Manufacturer);
        }

        private void RefreshProjectTypicals(object sender, EventArgs e)
        {
            SoftwareLocationDetailsController.SetProjectTypicalsDataSource(SoftwareLocationTabController.Manufacturer);
        }

        private void TypicalsDivided(object sender, Common.UI.Events.TypicalsDividedEventArgs e)
        {
            // OfType keeps only the divided typicals that are ISelectionTypicalSoftware and drops
            // any others without an error.
            SoftwareLocationTabController.AddTypicalToTheAddedTypicalCollection(e.DividedTypicals.OfType<ISelectionTypicalSoftware>());
        }

        /// <summary>
        /// Subclasses set this name, and BuildForm uses it for its measure point.
        /// </summary>
        public string LogMeasurePointName { get; set; }

        public void BuildForm()
        {
            // The measure point is logged twice, here at the start and again after the views are
            // built and the page handler is bound.
            var measurePoint = new MeasurePoint(MeasurePointCategory.Client, LogMeasurePointName, null, false);
            measurePoint.Log(null, null, false);

            fDetailView = SoftwareLocationDetailsController.CreateDetailViews(FormTag);
            // RefreshData creates fMainTabView on the first call, so it must run before the lines
            // below dereference that field.
            RefreshData();
            // Removing the handler before adding it keeps exactly one subscription, even though
            // BuildForm runs again on every ReloadData.
            fMainTabView.OnSelectedPageChanged -= OnSelectedPageChanged;
            fMainTabView.OnSelectedPageChanged += OnSelectedPageChanged;

            measurePoint.Log(null, null);
        }

        public void RefreshData()
        {
            CreateManufacturerTabs();
            // Passes null as the manufacturer on each refresh, whereas page changes pass the
            // page's tag text.
            SoftwareLocationTabController.ShowManufacturerTab(null);
            DoViewChanged(fMainTabView, fDetailView);
        }

        private void CreateManufacturerTabs()
        {
            // This early return makes tab-view creation one-time, so later refreshes keep the
            // existing tabs.
            if (fMainTabView != null)
            {
                return;
            }

            fMainTabView = SoftwareLocationTabController.CreateMainTabView();
        }

        private void OnSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // A page without a Tag produces an empty string, not null, so ShowManufacturerTab gets
            // "" here but null from RefreshData.
            var manufacturer = e.Page.Tag?.ToString() ?? string.Empty;
            SoftwareLocationTabController.ShowManufacturerTab(manufacturer);
        }

        private void TryGenerateSoftware(object sender, EventArgs args)
        {
            var processController = ServiceLocator.Get<IProcessController>();

            // The ScadaGeneration gate is checked for every subclass. When it refuses, nothing is
            // claimed and no dialog opens.
            if (!processController.IsAllowedToContinue(Processes.ScadaGeneration))
            {
                return;
            }

            var guiService = ServiceLocator.Get<Interface.BusinessLayer.Service.IGuiTeamWorkService>();
            // ClaimActivity sits inside the try, so ReleaseClaimedActivity runs even if the claim,
            // the plugin lookup or the dialog throws.
            try
            {
                guiService.ClaimActivity(TeamActivityStatus.Generating);

                // Single throws InvalidOperationException when no plugin, or more than one, of
                // this permission has the manufacturer's name.
                var plugin = BusinessServices.PluginModuleSetting.GetByType(ModulePermission)
                    .Single(p => p.Name == SoftwareLocationTabController.Manufacturer);

                using (var form = new GenerateSoftwareLocationForm(TmClientApplication.FormController.MainForm, plugin))
                {
                    // Handlers are attached before the form initializes and shows, because the
                    // form calls back into this controller through these events.
                    SetGenerateSoftwareEvents(form);
                    form.InitDataFromUserSettings();
                    form.ShowDialog();
                }

                // The event is tracked once the dialog closes, whatever the user chose there. It
                // is not tracked if an exception escapes first.
                BusinessServices.AnalyticsManager.TrackEvent(AnalyticsCategory, "Generate");
            }
            finally
            {
                guiService.ReleaseClaimedActivity();
            }
        }

        private void SetGenerateSoftwareEvents(GenerateSoftwareLocationForm form)
        {
            // The form gets the full location list from the subclass override.
            form.OnGetAllLocations += GetAllLocations;

            form.OnGetSelectionLocations += OnGetSelectionLocations;

            form.OnGetFileLocationForSingleFile += OnGetFileLocationForSingleFile;

            form.OnGenerate += OnGenerate;

            form.OnLoadUserSettings += OnLoadUserSettings;

            form.OnSaveUserSettings += OnSaveUserSettings;
        }

        private List<IFentavexBase> OnGetSelectionLocations()
        {
            return SoftwareLocationTabController.GetSelectedLocations();
        }

        private string OnGetFileLocationForSingleFile(GenerateSoftwareLocationForm form, IPluginModuleSetting plugin, string directoryPath)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = directoryPath;
                dialog.FileName = GetUserSoftwareGenerateFileName();
                // The filter is built from the extension of the remembered file name, so a
                // remembered "out.csv" offers ".CSV" alongside the plugin's own extensions when
                // the plugin does not already list it.
                dialog.Filter = CreateFileFilterOfModule(plugin, Path.GetExtension(dialog.FileName));
                // With AddExtension off, the dialog does not append the filter's extension to the
                // typed name.
                dialog.AddExtension = false;

                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    // On cancel the method returns an empty string and changes neither the form's
                    // output path nor the stored file name.
                    return string.Empty;
                }

                var fileName = Path.GetFileName(dialog.FileName);
                if (fileName != null)
                {
                    // Only names with two or more dots lose their last segment. "plant.v2.xml"
                    // becomes "plant.v2", while "plant.xml" has one dot and is kept whole.
                    if (fileName.Count(x => x == '.') > 1)
                    {
                        fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
                    }
                }
                
                // The folder picked in the dialog overwrites the form's output path.
                form.OutputPath = Path.GetDirectoryName(dialog.FileName);
                // The trimmed name is what gets stored, so the next dialog starts with it.
                SaveSoftwareGenerateFileName(fileName);

                return fileName;
            }
        }

        private static string CreateFileFilterOfModule(IPluginModuleSetting plugin, string fileExtension)
        {
            // Example: with plugin name "P", FileExtensions "*.a;*.b" and extension ".c", the
            // result is "P|.C;*.a;*.b|All files (*.*)|*.*". If ".c" is already contained in
            // FileExtensions, the ".C;" part is left out.
            var filter = new StringBuilder($"{plugin.Name}|");

            if (!string.IsNullOrEmpty(fileExtension) && !plugin.FileExtensions.Contains(fileExtension))
            {
                filter.Append($"{fileExtension.ToUpper()};");
            }

            filter.Append($"{plugin.FileExtensions}|");
            filter.Append("All files (*.*)|*.*");

            return filter.ToString();
        }

        private IList<string> OnGenerate(IList<SoftwareLocation> softwareLocations, IPluginModuleSetting plugin, string outputRootDirectoryPath, string fileName, Common.UI.Events.ProgressReportDelegate progressReportDelegate, bool outputInSingleFile, bool outputInSubFolders, SelectionMode softwareGenerationType)
        {
            // A null progress delegate stays null, and any other delegate is wrapped as an
            // Action<string> for the generator.
            return PluginGenerateSoftware.Generate(BusinessServices.ProjectService.ActiveProject, softwareLocations, plugin, outputRootDirectoryPath, fileName, progressReportDelegate == null ? null : new Action<string>(progressReportDelegate), outputInSingleFile, outputInSubFolders, softwareGenerationType);
        }

        private void OnLoadUserSettings(GenerateSoftwareLocationForm form)
        {
            // The output path is loaded first, followed by the remaining options. No plugin or
            // file-name setting is read here.
            GetSelectedSoftwareGenerateOutputPath(form);
            GetSelectedSoftwareGenerateSingleFile(form);
            GetSelectedSoftwareGenerateGenerateWhat(form);
            GetSelectedSoftwareGenerateGenerateStyle(form);
            GetSelectedSoftwareGenerateSubFolders(form);
        }

        private void OnSaveUserSettings(GenerateSoftwareLocationForm form)
        {
            // All six values are set before DoSaveAll, which is called once at the end.
            SaveSelectedSoftwareGenerateOutputPath(form);
            SaveSelectedSoftwareGeneratePlugins(form);
            SaveSelectedSoftwareGenerateSingleFile(form);
            SaveSelectedSoftwareGenerateGenerateWhat(form);
            SaveSelectedSoftwareGenerateGenerateStyle(form);
            SaveSelectedSoftwareGenerateSubFolders(form);
            DoSaveAll();
        }

        protected internal override void ReloadData()
        {
            // Each reload reruns the full build, which makes new detail views but reuses the
            // existing tab view.
            BuildForm();
        }

        protected abstract string AnalyticsCategory { get; }
        protected abstract ModulePermission ModulePermission { get; }

        /// <summary>
        /// Supplies the default name for the single-file save dialog, and
        /// SaveSoftwareGenerateFileName stores the name the user picks.
        /// </summary>
        protected abstract string GetUserSoftwareGenerateFileName();

        protected abstract IList<SoftwareLocation> GetAllLocations();

        protected abstract void GetSelectedSoftwareGenerateOutputPath(GenerateSoftwareLocationForm form);
        protected abstract void GetSelectedSoftwareGenerateSingleFile(GenerateSoftwareLocationForm form);
        protected abstract void GetSelectedSoftwareGenerateGenerateWhat(GenerateSoftwareLocationForm form);
        protected abstract void GetSelectedSoftwareGenerateGenerateStyle(GenerateSoftwareLocationForm form);
        protected abstract void GetSelectedSoftwareGenerateSubFolders(GenerateSoftwareLocationForm form);
        protected abstract void SaveSelectedSoftwareGenerateOutputPath(GenerateSoftwareLocationForm form);
        protected abstract void SaveSelectedSoftwareGeneratePlugins(GenerateSoftwareLocationForm form);
        protected abstract void SaveSelectedSoftwareGenerateSingleFile(GenerateSoftwareLocationForm form);
        protected abstract void SaveSoftwareGenerateFileName(string setting);
        protected abstract void SaveSelectedSoftwareGenerateGenerateWhat(GenerateSoftwareLocationForm form);
        protected abstract void SaveSelectedSoftwareGenerateGenerateStyle(GenerateSoftwareLocationForm form);
        protected abstract void SaveSelectedSoftwareGenerateSubFolders(GenerateSoftwareLocationForm form);
    }
}
