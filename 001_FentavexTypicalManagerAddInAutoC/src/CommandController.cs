using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Controllers;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.ApplicationService;

namespace Fentavex.TypicalManager.AddIn.AutoCAD
{
    /// <summary>
    /// Controls and executes all typical manager commands
    /// </summary>
    public static class CommandController
    {
        /// <summary>
        /// Created on the first connect request and then reused, so repeated connects go through
        /// the same controller instance.
        /// </summary>
        private static ConnectionController fConnectionController;
        /// <summary>
        /// Set only while ProcessProject runs; the TM_ commands check for null and do nothing when
        /// no synchronisation is in progress.
        /// </summary>
        private static SynchronizationController fSynchronizationController;

        /// <summary>
        /// Connect to typical manager
        /// </summary>
        public static void ConnectToTypicalManagerProject()
        {
            if (fConnectionController == null)
            {
                fConnectionController = new ConnectionController();
            }
            // Every call reconnects, even when a controller already exists; only the controller
            // object itself is kept.
            fConnectionController.ConnectToTypicalManagerProject();
        }

        /// <summary>
        /// Synchronize with project
        /// </summary>
        /// <param name="e"></param>
        public static void Synchronize(SyncEventArgs e)
        {
            ProcessProject(Actions.Synchronize, e);
        }

        /// <summary>
        /// Synchronize variable data with project
        /// </summary>
        /// <param name="e"></param>
        public static void SynchronizeVariable(SyncEventArgs e)
        {
            ProcessProject(Actions.SynchronizeVariable, e);
        }

        /// <summary>
        /// Initialize Typical Update command
        /// </summary>
        public static void TM_UpdateTypical()
        {
            fSynchronizationController?.UpdateTypicalVariable();
        }

        /// <summary>
        /// Initialize Typical Insert command
        /// </summary>
        public static void TM_InsertTypical()
        {
            fSynchronizationController?.InsertTypical();
        }

        /// <summary>
        /// Initialize Typical Remove command
        /// </summary>
        public static void TM_RemoveTypical()
        {
            fSynchronizationController?.RemoveTypical();
        }

        #region private

        /// <summary>
        /// Process project
        /// </summary>
        /// <param name="action">action determines how to process</param>
        /// <param name="e">custom drawings</param>
        private static void ProcessProject(Actions action, SyncEventArgs e)
        {
            // not valid --> leave here
            if (!TmApiService.ValidConnection)
            {
                // Without a valid connection nothing is synchronised and no options are built, so
                // the selected project is never read here.
                return;
            }

            GenerationOptions options = GetGenerationOptions(action, TmApiService.SelectedProject);

            try
            {
                // The field is assigned inside the using so the TM_ commands can reach the running
                // controller while ProcessProject runs on it.
                using (fSynchronizationController = new SynchronizationController(options))
                {
                    fSynchronizationController.ProcessProject(e);
                }
            }
            finally
            {
                // Cleared even when processing throws, so a later TM_ command finds null instead
                // of a disposed controller.
                fSynchronizationController = null;
            }
        }

        /// <summary>
        /// Started by <see cref="ProcessProject"/>
        /// </summary>
        /// <param name="action"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        private static GenerationOptions GetGenerationOptions(Actions action, Api.ApplicationService.ApiProject project)
        {
            // SynchronizeProject turns on every option, so drawings are created and removed,
            // typicals added and removed, and variable data synced.
            if (action == Actions.Synchronize)
            {
                return new GenerationOptions(project)
                {
                    CreateNewDrawing = true,
                    RemoveOldDrawing = true,
                    AddTypicalToExistingDrawings = true,
                    RemoveTypicalsFromExistingDrawing = true,
                    SyncVariableData = true
                };
            }
            else if (action == Actions.SynchronizeVariable)
            {
                // SynchronizeVariable touches only variable data; every other option keeps
                // whatever default GenerationOptions gives it.
                return new GenerationOptions(project)
                {
                    SyncVariableData = true
                };
            }
            // Any other action yields null, which ProcessProject hands on to the
            // SynchronizationController unchanged.
            return null;
        }
        #endregion
    }
}
