using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.UserControls;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.Api.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Utils.Helpers;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.AddIn.AutoCAD
{
    /// <summary>
    /// Autocad Plugin Controller for the location tree of the typical manager
    /// </summary>
    sealed internal class ElectricalLocationController
    {
        #region singleton
        /// <summary>
        /// Created lazily on first access by Instance; the check and assignment have no lock.
        /// </summary>
        static private ElectricalLocationController fElectricalLocationController;

        /// <summary>
        /// Get an instance of the electrial location controller
        /// </summary>
        public static ElectricalLocationController Instance
        {
            // The first access runs the constructor, which subscribes to the connection and
            // document events, so those handlers exist only once Instance has been read.
            get { return fElectricalLocationController ?? (fElectricalLocationController = new ElectricalLocationController()); }
        }
        #endregion

        #region fields
        /// <summary>
        /// Captured when the instance is built; the document handlers compare sender against this
        /// collection.
        /// </summary>
        private readonly Autodesk.AutoCAD.ApplicationServices.DocumentCollection fDocumentCollection = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        private Autodesk.AutoCAD.Windows.PaletteSet fPaletteSet;
        private ElectricalLocationUC fElectricalLocationUC;
        private ApiElectricalService fElectricalService;
        private ApiConnectionService fConnectionService;
        #endregion

        /// <summary>
        /// Empty controller for the typical manager location tree
        /// </summary>
        private ElectricalLocationController()
        {
            // The subscriptions are never removed, so they last as long as this singleton does.
            SetEvents();
        }

        /// <summary>
        /// Control to displays the electrical location
        /// </summary>
        public ElectricalLocationUC ElectricalLocationUC
        {
            // Every member reaching the user control goes through this property, so it is built on
            // first use even before the palette exists.
            get { return fElectricalLocationUC ?? (fElectricalLocationUC = new ElectricalLocationUC()); }
        }

        /// <summary>
        /// Electrical service reference
        /// </summary>
        public ApiElectricalService ElectricalService
        {
            get { return fElectricalService ?? (fElectricalService = new ApiElectricalService()); }
        }

        /// <summary>
        /// Connection service reference
        /// </summary>
        public ApiConnectionService ConnectionService
        {
            get { return fConnectionService ?? (fConnectionService = new ApiConnectionService()); }
        }

        #region private methods

        /// <summary>
        /// Setup the events
        /// </summary>
        private void SetEvents()
        {
            // Tm Api events
            TmApiService.OnConnectToProject += TmApiService_OnConnectToProject;
            // A disconnect empties the tree but keeps the event subscriptions made by
            // LoadLocationTree.
            TmApiService.OnDisconnect += TmApiService_OnDisconnect;
            // Document events
            fDocumentCollection.DocumentActivated += DocumentCollection_DocumentActivated;
            // Both the destroyed and the activated events recompute the button state from
            // MdiActiveDocument instead of using the event arguments.
            fDocumentCollection.DocumentDestroyed += DocumentCollection_DocumentDestroyed;
        }

        /// <summary>
        /// Connect to the typical manager project
        /// </summary>
        private void TmApiService_OnConnectToProject(object sender, System.EventArgs e)
        {
            LoadLocationTree();
        }

        /// <summary>
        /// Disconnected from the typical manager project
        /// </summary>
        private void TmApiService_OnDisconnect(object sender, System.EventArgs e)
        {
            ClearLocationTree();
        }

        /// <summary>
        /// Opens the AutoCad Palette with the controller inside
        /// </summary>
        public void LoadAutoCADControl()
        {
            // Verify if AutoCAD it´s installed
            ValidateApplicationDependency();
            // Logging
            LogStarting();
            // Only create if not exist until now
            if (fPaletteSet == null)
            {
                // The palette set is built once; later calls only make it visible again, so the UC
                // events wired below are added once.
                fPaletteSet = new Autodesk.AutoCAD.Windows.PaletteSet("Electrical Location")
                {
                    Style = Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowPropertiesMenu | Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowAutoHideButton | Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowCloseButton,
                    Opacity = 90,
                    Size = new System.Drawing.Size(250, 400),
                    MinimumSize = new System.Drawing.Size(225, 400)
                };
                // Events
                ElectricalLocationUC.OnConnect += ElectricalLocationUC_OnConnect;
                ElectricalLocationUC.OnShowHelp += ElectricalLocationUC_OnShowHelp;
                ElectricalLocationUC.OnShowAbout += ElectricalLocationUC_OnShowAbout;
                ElectricalLocationUC.OnShowSupport += ElectricalLocationUC_OnShowSupport;
                // Populate the tabs with user controls
                fPaletteSet.Add("electricalLocationUC", ElectricalLocationUC);
                // Visible is set before Dock is assigned.
                fPaletteSet.Visible = true;
                fPaletteSet.Dock = Autodesk.AutoCAD.Windows.DockSides.Left;
            }
            else
            {
                fPaletteSet.Visible = true;
            }
        }

        /// <summary>
        /// Inserts some logging info
        /// </summary>
        static public void LogStarting()
        {
            // The version text is fixed here and does not come from the loaded assemblies.
            ApplicationLogger.Instance.Info("Start AutoCad-plugin v6.0.2605.0, database v6.0.2605.0");
        }

        /// <summary>
        /// Checks if the application id installed on this compuer
        /// </summary>
        /// <exception cref="System.IO.FileNotFoundException"></exception>
        private void ValidateApplicationDependency()
        {
            // Get the service
            IValidationResult results = ServiceLocator.Resolve<IGeneralApplicationService>().ValidateApplicationDependency();
            // Pay attention to errors
            if (results != null)
            {
                // Any non-null validation result counts as a failure and stops LoadAutoCADControl
                // before the palette is created.
                throw new System.IO.FileNotFoundException(results.Message);
            }
        }

        /// <summary>
        /// Clears the tree
        /// </summary>
        public void ClearLocationTree()
        {
            // Only the displayed tree is cleared; the sync and settings handlers stay attached.
            ElectricalLocationUC.ClearTree();
        }

        /// <summary>
        /// Loads the Electrical locations tree
        /// </summary>
        public void LoadLocationTree()
        {
            // Get the original
            ApiElectricalService.ElectricalLocationTree electricalLocationTree = ElectricalService.GetElectricalLocationTree(TmApiService.SelectedProject);
            // Now in this specific API: treeViewElectricalLocation
            ElectricalLocationUC.InitializeTree(electricalLocationTree.DataSource, electricalLocationTree.Columns, ImageHelper.GetTreeImages());
            // Sync
            ElectricalLocationUC.OnSynchronize -= DoSync;
            // Removing before adding keeps exactly one handler when the tree is reloaded on every
            // project connect; a plain += would fire the sync more than once.
            ElectricalLocationUC.OnSynchronize += DoSync;
            // Variable To AutoCAD
            ElectricalLocationUC.OnSynchronizeVariableToAutoCAD -= DoSyncVariableToAutocad;
            // Same rule: unsubscribe first so repeated loads do not stack handlers.
            ElectricalLocationUC.OnSynchronizeVariableToAutoCAD += DoSyncVariableToAutocad;
            // Variable To Typical Manager
            ElectricalLocationUC.OnSynchronizeVariableToTypicalManager -= DoSyncVariableToTypicalManager;
            // Same rule: unsubscribe first so repeated loads do not stack handlers.
            ElectricalLocationUC.OnSynchronizeVariableToTypicalManager += DoSyncVariableToTypicalManager;
            // Settings
            ElectricalLocationUC.OnShowSettings -= DoShowSettings;
            // Same rule: unsubscribe first so repeated loads do not stack handlers.
            ElectricalLocationUC.OnShowSettings += DoShowSettings;
        }

        /// <summary>
        /// Show the settings file
        /// </summary>
        private void DoShowSettings(object sender, System.EventArgs e)
        {
            // At least valid connection required
            if (TmApiService.SelectedProject == null)
            {
                Messages.ShowInformation("First select a project with the 'Connect' button");
                // The settings form is never opened without a selected project, so the loading and
                // saving handlers can use SelectedProject directly.
                return;
            }
            // Show the form
            using (AutoCADSettingsForm settingsForm = new AutoCADSettingsForm())
            {
                // The handlers belong to a form created per call, so they go away when the form is
                // disposed.
                settingsForm.OnSaving += Settings_OnSaving;
                settingsForm.OnLoading += Settings_OnLoading;
                settingsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Read values form Database
        /// </summary>
        private void Settings_OnLoading(object sender, AutoCADFileEventArgs e)
        {
            // Reloaded first so the form shows the stored values instead of possibly stale
            // in-memory ones.
            TmApiService.SelectedProject.Reload();
            // Copy
            e.ProjectFile = TmApiService.SelectedProject.ProjectFile;
            e.TemplateFile = TmApiService.SelectedProject.TemplateFile;
            e.TypicalDirectory = TmApiService.SelectedProject.TypicalDirectory;
        }

        /// <summary>
        /// Write values form Database
        /// </summary>
        private void Settings_OnSaving(object sender, AutoCADFileEventArgs e)
        {
            // Set values
            TmApiService.SelectedProject.Set(ConnectionService, e.ProjectFile, e.TemplateFile, e.TypicalDirectory);
        }

        /// <summary>
        /// Connect to the typical manager project
        /// </summary>
        private static void ElectricalLocationUC_OnConnect(object sender, System.EventArgs e)
        {
            // Static because it uses no instance state and only forwards to the command
            // controller.
            CommandController.ConnectToTypicalManagerProject();
        }

        /// <summary>
        /// Synchronize Now
        /// </summary>
        private void DoSync(object sender, SyncEventArgs e)
        {
            // Proxy
            CommandController.Synchronize(e);
        }

        /// <summary>
        /// Synchronize Now Variable To AutoCAD
        /// </summary>
        private void DoSyncVariableToAutocad(object sender, SyncEventArgs e)
        {
            // Proxy
            CommandController.SynchronizeVariable(e);
        }

        /// <summary>
        /// Synchronize Now Variable To Typical Manager
        /// </summary>
        private void DoSyncVariableToTypicalManager(object sender, SyncEventArgs e)
        {
            // Proxy
            using (SynchronizeToTypicalManagerController controller = new SynchronizeToTypicalManagerController())
            {
                // Get the pages
                System.Collections.Generic.List<ElectricalPage> pages = AutoCadDrawingHelper.GetElectricalPages(e.Collection);
                // Do it
                controller.DoImport(pages);
            }
        }

        /// <summary>
        /// Help
        /// </summary>
        private void ElectricalLocationUC_OnShowHelp(object sender, System.EventArgs e)
        {
            // Show the help
            ConnectionService.ShowAutocadHelp(sender as System.Windows.Forms.Control);
        }

        /// <summary>
        /// Support
        /// </summary>
        private void ElectricalLocationUC_OnShowSupport(object sender, System.EventArgs e)
        {
            // Unlike help, support receives no owner control.
            ConnectionService.ShowSupport();
        }

        /// <summary>
        /// About
        /// </summary>
        private void ElectricalLocationUC_OnShowAbout(object sender, System.EventArgs e)
        {
            // Show the form
            using (AboutForm aboutForm = new AboutForm())
            {
                // Shown modally; the form is disposed once the dialog closes.
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// Document was closed
        /// </summary>
        private void DocumentCollection_DocumentDestroyed(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventArgs e)
        {
            // Close
            if (sender == fDocumentCollection)
            {
                // The sender check makes sure only this collection's events update the buttons.
                SetButtonEnabled(fDocumentCollection);
            }
        }

        /// <summary>
        /// Document is activated
        /// </summary>
        private void DocumentCollection_DocumentActivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // Switch
            if (sender == fDocumentCollection)
            {
                // The buttons are re-evaluated every time a document is activated.
                SetButtonEnabled(fDocumentCollection);
            }
        }

        /// <summary>
        /// Sets the buttons enabled if any document is activated
        /// </summary>
        private void SetButtonEnabled(Autodesk.AutoCAD.ApplicationServices.DocumentCollection documentCollection)
        {
            // Set value
            bool active = documentCollection.MdiActiveDocument != null;
            // Give information to ui
            ElectricalLocationUC?.SetDocumentButtonsEnabled(active);
        }
        #endregion
    }
}
