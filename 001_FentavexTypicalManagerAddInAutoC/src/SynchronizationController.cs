/*
 * Synchronizes the drawings of an AutoCAD Electrical project with the electrical pages loaded
 * through ApiElectricalService. ProcessProject loads and checks the settings and makes the project
 * active. It then matches existing generated drawings to pages by stored GUID and file name, which
 * gives each page an action: new drawing, rename, GUID update or GUID issue. After validation it
 * creates, renames or updates drawings and edits the loaded .wdp data, then removes unclaimed
 * generated drawings and queues add-to-project commands. Typical inserts, updates and removals are
 * queued as commands through fQueuedCommandService, and the internal callbacks read their input
 * from the shared fCurrentContext and _GuidToDelete. The path fields set by
 * InitializeElectricalProjectSettings must be filled before any GetDrawingPath call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Fentavex.TypicalManager.Api.Service;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.AddIn.AutoCAD.Support;

namespace Fentavex.TypicalManager.AddIn.AutoCAD
{
    internal class SynchronizationController : IDisposable
    {
        /// <summary>
        /// The SDI system variable is 0 in AutoCAD's multi-document mode. ProcessProject switches
        /// to that mode for the run and switches back afterwards.
        /// </summary>
        private const string SystemVariableSdi = "SDI";
        /// <summary>
        /// The OSMODE system variable holds the object snap settings. It is set to zero during
        /// synchronization and restored in ProcessProject's finally block.
        /// </summary>
        private const string SystemVariableOsMode = "OSMODE";
        /// <summary>
        /// The DBMOD system variable is nonzero when the active document has unsaved changes.
        /// ValidateOpenDrawings reads it.
        /// </summary>
        private const string SystemVariableDbMod = "DBMOD";

        #region Synchronization variables

        /// <summary>
        /// Holds the drawing currently being worked on and the typical for the next queued insert
        /// or update. The internal callback methods read from it, so it must be set before the
        /// matching command is queued.
        /// </summary>
        private readonly CurrentSynchronizationContext fCurrentContext = new CurrentSynchronizationContext();
        /// <summary>
        /// Every command built in this class reaches AutoCAD through SendCommand into this queue.
        /// </summary>
        private readonly QueuedCommandService fQueuedCommandService = new QueuedCommandService();
        /// <summary>
        /// Set by InitializeElectricalProjectSettings with a trailing backslash. GetDrawingPath
        /// prefixes file names with it, so all path building depends on that method having run
        /// first.
        /// </summary>
        private string _ProjectDirectory;
        private string _ProjectFile;
        private string _TemplateFile;
        private string _TypicalDirectory;
        private GenerationOptions _Options;
        /// <summary>
        /// A single slot read by RemoveTypical. Each DoExecuteRemoveTypical call overwrites it.
        /// </summary>
        private string _GuidToDelete;

        #endregion

        #region Dispose methods

        /// <summary>
        /// Disposes fCurrentContext, which still holds the drawing from the last step.
        /// </summary>
        public void Dispose()
        {
            this.fCurrentContext.Dispose();
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Initialization

        internal SynchronizationController(GenerationOptions options)
        {
            // Keeps its own GenerationOptions instance built from the argument. Every option check
            // below reads _Options.
            _Options = new GenerationOptions(options);
        }

        #endregion

        #region Main synchronization function

        public void ProcessProject(SyncEventArgs e)
        {
            // Null means the settings could not be loaded, failed validation or the project could
            // not be made active. No system variable has been changed yet, so returning is enough.
            ElectricalSettings settings = InitializeElectricalProjectSettings(e);

            if (settings == null)
            {
                return;
            }

            // Both values are captured before the try block so the finally block can restore them.
            // Single document mode (SDI 1) is switched to 0 here and set back to 1 at the end.
            var multiDocumentModeEnabled =
                ((short)Application.GetSystemVariable(SystemVariableSdi)) == 0;

            var savedObjectSnapMode =
                (short)Application.GetSystemVariable(SystemVariableOsMode);

            try
            {
                if (!multiDocumentModeEnabled)
                {
                    Application.SetSystemVariable(SystemVariableSdi, 0);
                }

                Application.SetSystemVariable(SystemVariableOsMode, (short)0);

                // Lists the drawing file names in the .wdp project. This full list is used for
                // matching and duplicate checks, while projectDrawingsToSync limits removal and
                // the new-drawing existence check to the selection.
                List<string> allProjectDrawings =
                    AutoCadProjectFileManager.GetElectricalProjectDrawings(_ProjectFile);

                List<string> projectDrawingsToSync =
                    GetAutoCadElectricalDrawings(e, allProjectDrawings);

                List<string> processedProjectDrawing = new List<string>();
                List<string> userOpenDrawings = new List<string>();
                string addToProjectCommands = string.Empty;

                // Must run before the validations, because they check the action chosen for each
                // page.
                List<ElectricalPageHelper> electricalPages = GetAllElectricalPagesToProcess(settings, allProjectDrawings);

                // Both validations show their own error message. Returning from inside the try
                // block still runs the finally block that restores the system variables.
                if (!ValidateOpenDrawings(electricalPages))
                {
                    return;
                }

                if (!ValidatePossibleDuplicateDrawings(electricalPages, allProjectDrawings))
                {
                    return;
                }

                // Remembered so the user's documents can be reopened at the end, since
                // ClearDocumentEditor saves and closes every document.
                foreach (Document doc in Application.DocumentManager)
                {
                    userOpenDrawings.Add(doc.Name);
                }

                // Starts page processing with every document saved and closed and one new blank
                // document open.
                ClearDocumentEditor();

                // Loaded before page processing because the rename, GUID update and new-page steps
                // edit project page entries. WriteWdpFile in the finally block writes those edits
                // even when a page step throws.
                AutoCadProjectFileManager.ReadWdpFile(settings.ProjectFile);

                string lastAddToProjectCommand;
                try
                {
                    lastAddToProjectCommand = ProcessElectricalPages(
                        electricalPages,
                        projectDrawingsToSync,
                        processedProjectDrawing,
                        ref addToProjectCommands);
                }
                finally
                {
                    AutoCadProjectFileManager.WriteWdpFile();
                }
                // Runs after the .wdp has been written. Drawings in projectDrawingsToSync that no
                // page claimed are opened, and those generated by this add-in are removed from the
                // project and deleted.
                RemoveDrawingFromProjectIfNeeded(projectDrawingsToSync, processedProjectDrawing);

                //No visible drawing, open a drawing first then execute the command to add those drawings to be added to the project:
                if (Application.DocumentManager.Count < 1 && !lastAddToProjectCommand.IsNullOrEmpty())
                {
                    // lastAddToProjectCommand actually holds the file name of the last New page,
                    // so GetDrawingPath turns it into the drawing to open.
                    this.fCurrentContext.SetDrawing(new TmAutoCadDrawing(string.Empty));
                    string path = GetDrawingPath(lastAddToProjectCommand);
                    this.fCurrentContext.Drawing.OpenFile(path);
                }

                // Does nothing when no new drawing added a command.
                AddDrawingsToProject(addToProjectCommands);

                // Names with no file on disk are skipped. This includes a drawing renamed or
                // deleted during this run.
                foreach (string drawingPath in userOpenDrawings.Where(File.Exists))
                {
                    Application.DocumentManager.Open(drawingPath);
                }
            }
            finally
            {
                // Undoes the SDI change only when this method made it, so a user's existing
                // multi-document setting is left as it was.
                if (!multiDocumentModeEnabled)
                {
                    Application.SetSystemVariable(SystemVariableSdi, 1);
                }

                Application.SetSystemVariable(SystemVariableOsMode, savedObjectSnapMode);
            }
        }

        /// <summary>
        /// Processes each page in order and returns the file name from the last New page. The ref
        /// argument collects the add-to-project commands built for every newly created drawing.
        /// </summary>
        private string ProcessElectricalPages(
            List<ElectricalPageHelper> electricalPages,
            List<string> projectDrawings,
            List<string> processedProjectDrawing,
            ref string addToProjectCommands)
        {
            string lastAddToProjectCommand = string.Empty;

            // Starts the one-minute window for ClearDocumentEditor(ref ...). If each page takes 25
            // seconds, the check before the fourth page sees 75 seconds elapsed, saves and closes
            // all documents, and restarts the window.
            var drawingCleanupTimer = DateTime.Now;
            foreach (ElectricalPageHelper electricalPageHelper in electricalPages)
            {
                ClearDocumentEditor(ref drawingCleanupTimer);

                ElectricalPage page = electricalPageHelper.Page;

                string newPageFileName = electricalPageHelper.NewFileName;
                string newDrawingPath = GetDrawingPath(newPageFileName);

                string oldPageFileName = electricalPageHelper.OldFileName;
                string oldDrawingPath = GetDrawingPath(oldPageFileName);

                GenerationDto dto = new GenerationDto(page, newPageFileName, newDrawingPath);

                // An invalid page gets no action and is not added to processedProjectDrawing.
                if (!dto.IsValid())
                {
                    continue;
                }

                // UpdateGuid, RenameDrawing and AcadGuidIssue all go to UpdateCurrentDrawing,
                // which tells them apart by the helper's Action.
                if (electricalPageHelper.Action == PageSynchronizationAction.NewDrawing)
                {
                    // Only the result of the last New page is kept. GenerateNewDrawing returns the
                    // page file name even when it skips creation.
                    lastAddToProjectCommand = GenerateNewDrawing(projectDrawings, ref addToProjectCommands, newDrawingPath, newPageFileName, dto, page);
                }
                else
                {
                    UpdateCurrentDrawing(oldDrawingPath, electricalPageHelper, oldPageFileName, newDrawingPath, newPageFileName, dto);
                }
                // A renamed drawing is recorded under its old name because projectDrawingsToSync
                // lists the old name. Without this, RemoveDrawingFromProjectIfNeeded would try to
                // open a file that has already been moved.
                processedProjectDrawing.Add(
                    electricalPageHelper.Action == PageSynchronizationAction.RenameDrawing
                        ? oldPageFileName
                        : newPageFileName);
            }

            // A final unconditional clear saves and closes every document touched by the loop
            // before the caller writes the project file.
            ClearDocumentEditor();
            return lastAddToProjectCommand;
        }

        private string GenerateNewDrawing(List<string> projectDrawings, ref string addToProjectCommands, string newDrawingPath, string newPageFileName, GenerationDto dto, ElectricalPage page)
        {
            // && binds tighter than ||. Creation is skipped when CreateNewDrawing is off, or when
            // the file exists and is already listed in projectDrawings, which is the
            // selection-filtered list passed in by ProcessElectricalPages.
            if (File.Exists(newDrawingPath) && projectDrawings.Contains(newPageFileName) ||
                !_Options.CreateNewDrawing)
            {
                return dto.PageFileName;
            }
            if (CreateNewDrawing(dto))
            {
                // The level path, for example "Plant/Room", is stored with the page in both the
                // queued command and the .wdp entry.
                string section = GetPath(page);
                // Each new page appends its command to addToProjectCommands, so all new pages in the
                // same run are added to the project.
                addToProjectCommands += AutoCadCliCommand.AddPageToProject(
                        dto.PageFileName,
                        page.Section,
                        page.SubSection,
                        page.Description1,
                        page.Description2,
                        page.Description3,
                        section);

                // Writes into the project data loaded by ReadWdpFile. The change reaches disk when
                // ProcessProject calls WriteWdpFile.
                AutoCadProjectFileManager.InsertProjectPageProperties(
                        dto.PageFileName,
                        page.Description1,
                        page.Description2,
                        page.Description3,
                        page.Section,
                        page.SubSection,
                        section);
            }

            return dto.PageFileName;
        }

        private void UpdateCurrentDrawing(string oldDrawingPath, ElectricalPageHelper pageHelper, string oldPageFileName, string newDrawingPath, string newPageFileName, GenerationDto dto)
        {
            // A missing old drawing is skipped without an error, but the caller still records it
            // as processed.
            if (!File.Exists(oldDrawingPath))
            {
                return;
            }
            // Opens the drawing, moving it first for a rename, and makes it current in
            // fCurrentContext. The typical steps and SaveAndClose below all work on that current
            // drawing.
            CreateAndUpdateDrawing(pageHelper, oldDrawingPath, oldPageFileName, newDrawingPath, newPageFileName);
            if (_Options.RemoveTypicalsFromExistingDrawing || _Options.AddTypicalToExistingDrawings)
            {
                AddRemoveTypicalsInCurrentDrawing(dto);
            }
            if (_Options.SyncVariableData)
            {
                SynchronizeAttributeValues(dto);
                SynchronizeDrawingProperties(dto);
            }
            fCurrentContext.Drawing.SaveAndClose();
        }

        /// <summary>
        /// Unconditional clear, used before and after the page loop.
        /// </summary>
        private void ClearDocumentEditor()
        {
            ClearDocumentEditor(DateTime.Now, true);
        }

        /// <summary>
        /// Throttled clear. The caller's timer changes only when a clear actually happened.
        /// </summary>
        private void ClearDocumentEditor(ref DateTime lastClear)
        {
            lastClear = ClearDocumentEditor(lastClear);
        }

        /// <summary>
        /// With alwaysClear false, documents are saved, closed and replaced by one blank document
        /// only when at least a minute has passed since lastClear. The return value is the new
        /// timer value, or lastClear unchanged.
        /// </summary>
        private DateTime ClearDocumentEditor(DateTime lastClear, bool alwaysClear = false)
        {
            TimeSpan clearInterval = TimeSpan.FromMinutes(1);
            if (alwaysClear || (DateTime.Now - lastClear) >= clearInterval)
            {
                foreach (Document doc in Application.DocumentManager)
                {
                    doc.CloseAndSave(doc.Name);
                }
                // Leaves exactly one new document open after all others are closed.
                Application.DocumentManager.Add(string.Empty);
                return DateTime.Now;
            }
            return lastClear;
        }

        private void CreateAndUpdateDrawing(ElectricalPageHelper pageHelper, string oldDrawingPath, string oldPageFileName, string newDrawingPath, string newPageFileName)
        {
            TmAutoCadDrawing drawing = new TmAutoCadDrawing(_TypicalDirectory);

            // For a rename the file is moved first. File.Move fails when the destination exists,
            // which is why ValidatePossibleDuplicateDrawings deletes a stray target file
            // beforehand.
            if (pageHelper.Action == PageSynchronizationAction.RenameDrawing)
            {
                File.Move(oldDrawingPath, newDrawingPath);
                // UpdateDrawingPath and UpdateDrawingName are both keyed by the old page file
                // name, so the path update has to come before the rename of the entry.
                AutoCadProjectFileManager.UpdateDrawingPath(oldPageFileName, GetPath(pageHelper.Page));
                AutoCadProjectFileManager.UpdateDrawingName(oldPageFileName, newPageFileName);
                drawing.OpenFile(newDrawingPath);
            }
            else
            {
                drawing.OpenFile(oldDrawingPath);
                // An AcadGuidIssue drawing is only opened. An UpdateGuid drawing also gets the
                // page GUID written into it, so later runs can match it by GUID.
                if (pageHelper.Action == PageSynchronizationAction.UpdateGuid)
                {
                    drawing.SetTemplateGuidInDrawing(pageHelper.NewGuid);
                    AutoCadProjectFileManager.UpdateDrawingPath(oldPageFileName, GetPath(pageHelper.Page));
                }
            }

            this.fCurrentContext.SetDrawing(drawing);
        }

        private void RemoveDrawingFromProjectIfNeeded(
            List<string> projectDrawings,
            List<string> processedProjectDrawing)
        {
            foreach (string fileName in projectDrawings)
            {
                //Drawing from the project that did not match to any new project pages
                //Or the generated drawing was deleted manually which means there is no update on it.
                if (!processedProjectDrawing.Contains(fileName))
                {
                    string path = GetDrawingPath(fileName);

                    // A fresh drawing object is made current for each removal candidate.
                    this.fCurrentContext.SetDrawing(new TmAutoCadDrawing(_TypicalDirectory));
                    this.fCurrentContext.Drawing.OpenFile(path);

                    //Drawing is generated by typical manager delete both the tm generated drawing
                    //and the removed project page from the autocad electrical project.
                    if (this.fCurrentContext.Drawing.IsTypicalManagerGenerated)
                    {
                        // Both paths are converted with ConvertToAutoCADPath before they are built
                        // into the removal command.
                        SendCommand(
                            AutoCadCliCommand.RemovePageFromProject(
                                AutoCadFileHelper.ConvertToAutoCADPath(_ProjectFile),
                                AutoCadFileHelper.ConvertToAutoCADPath(path)));
                        File.Delete(path);
                    }
                    // Drawings not generated by this add-in are only opened and closed, never
                    // removed or deleted.
                    this.fCurrentContext.Drawing.Close();
                }
            }
        }
        #endregion

        #region Support functions

        /// <summary>
        /// Find out for all pages in the project if synchronization is needed,
        /// Valid scenario's are:
        /// - Update GUID in drawing needed
        /// - Page was renamed
        /// - A new drawing needs to be generated.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="drawings"></param>
        /// <returns></returns>
        private List<ElectricalPageHelper> GetAllElectricalPagesToProcess(ElectricalSettings settings, List<string> drawings)
        {
            // Only existing drawings that carry the add-in's generated mark take part in matching.
            // Other project drawings are never renamed or updated by this method.
            List<ElectricalPageHelper> helperPages = GetTypicalManagerGeneratedDrawings(drawings);
            List<ElectricalPageHelper> processPages = new List<ElectricalPageHelper>();
            foreach (ElectricalPage page in settings.ElectricalPages)
            {
                //Get page name for current GUID
                string pageFileName = AutoCadDrawingHelper.GetPageFileName(page);
                //Try to match by guid
                ElectricalPageHelper matchingGuidHelperPage = helperPages.FirstOrDefault(d => d.OldGuid != Guid.Empty && d.OldGuid.Equals(page.Guid));
                //Try to match by old generated drawing
                ElectricalPageHelper matchingGuidDrawingNameHelperPage = helperPages.FirstOrDefault(d => d.OldFileName.EqualsIgnoreCase(pageFileName));

                // A GUID match without a name match means the page was renamed. A GUID match plus
                // a name match with the same GUID gives AcadGuidIssue, and with a different GUID
                // gives RenameDrawing. A name match alone gives UpdateGuid, and no match gives
                // NewDrawing. Example: drawing "A.dwg" holds GUID G and page G is now named
                // "B.dwg", so A is renamed to B.
                ElectricalPageHelper helper;
                if (matchingGuidHelperPage != null)
                {
                    helper = matchingGuidHelperPage;
                    if (matchingGuidDrawingNameHelperPage == null)
                    {
                        helper.Action = PageSynchronizationAction.RenameDrawing;
                    }
                    else
                    {
                        if (helper.OldGuid == matchingGuidDrawingNameHelperPage.OldGuid)
                        {
                            helper.Action = PageSynchronizationAction.AcadGuidIssue;
                        }
                        else
                        {
                            helper.Action = PageSynchronizationAction.RenameDrawing;
                        }
                    }
                }
                else if (matchingGuidDrawingNameHelperPage != null)
                {
                    helper = matchingGuidDrawingNameHelperPage;
                    helper.Action = PageSynchronizationAction.UpdateGuid;                    
                }
                else
                {
                    helper = new ElectricalPageHelper { Action = PageSynchronizationAction.NewDrawing };
                }
                // Matched helpers are the same objects as in helperPages, so these assignments
                // update them in place. OldGuid and OldFileName keep the values read from the
                // drawing.
                helper.Page = page;
                helper.NewGuid = page.Guid;
                helper.NewFileName = pageFileName;
                processPages.Add(helper);
            }
            return processPages;
        }

        private List<ElectricalPageHelper> GetTypicalManagerGeneratedDrawings(List<string> drawings)
        {
            List<ElectricalPageHelper> helperPages = new List<ElectricalPageHelper>();
            foreach (string drawing in drawings)
            {
                // Null is returned for missing drawings and for drawings not generated by this
                // add-in, so those are left out.
                ElectricalPageHelper helper = GetElectricalPageHelperFromFile(drawing);
                if (helper != null)
                {
                    helperPages.Add(helper);
                }
            }
            return helperPages;
        }

        private ElectricalPageHelper GetElectricalPageHelperFromFile(string drawing)
        {
            string pageFileName = AutoCadDrawingHelper.GetPageFileName(new[] {drawing});
            string path = GetDrawingPath(pageFileName);
            if (!File.Exists(path))
            {
                return null;
            }
            // Reads the DWG into a side database with no document attached, so the drawing is
            // never opened in the editor. OpenForReadAndAllShare lets other processes keep the
            // file open.
            using (Database database = new Database(false, true))
            {
                database.ReadDwgFile(path, FileOpenMode.OpenForReadAndAllShare, false, null);
                // CloseInput(true) loads the whole file and releases it before the generated mark
                // and GUID are read.
                database.CloseInput(true);
                if (TmAutoCadDrawing.GetIsTypicalManagerGenerated(database))
                {
                    var guid = TmAutoCadDrawing.GetTemplateGuidFromDrawing(database);
                    return new ElectricalPageHelper { OldGuid = guid, OldFileName = pageFileName };
                }
                return null;
            }
        }

        /// <summary>
        /// Before doing synchronization no action AutoCAD drawings may be open and no drawings can have modifications pending
        /// For the pages in the project that are going to be created or changed
        /// Check if none of the drawings are open and have no pending modifications.
        /// Return false when one of these conditions is not met.
        /// </summary>
        /// <param name="electricalPages"></param>
        /// <returns></returns>
        private bool ValidateOpenDrawings(List<ElectricalPageHelper> electricalPages)
        {
            List<string> openDrawings = new List<string>();
            foreach (Document doc in Application.DocumentManager)
            {
                openDrawings.Add(doc.Name);
                // DBMOD is read for the active document, so each document is activated before it
                // is checked.
                if (Application.DocumentManager.MdiActiveDocument != doc)
                {
                    Application.DocumentManager.MdiActiveDocument = doc;
                }

                // Stops at the first document with unsaved changes.
                if (Convert.ToInt32(Application.GetSystemVariable(SystemVariableDbMod)) != 0)
                {
                    string pageFile = Path.GetFileName(doc.Name);
                    Messages.ShowError($"Can not synchronize, file: '{pageFile}' has pending changes, save the file to synchronize correctly");
                    return false;
                }
            }

            // openDrawings holds document names, and List.Contains compares them exactly. Only a
            // name equal to the project directory plus the file name, with the same case, counts
            // as open.
            foreach (ElectricalPageHelper helper in electricalPages)
            {
                string path;
                switch (helper.Action)
                {
                    // The old file is checked because that is the file the rename moves. The error
                    // message shows the new name.
                    case PageSynchronizationAction.RenameDrawing:
                        path = GetDrawingPath(helper.OldFileName);
                        if (openDrawings.Contains(path))
                        {
                            Messages.ShowError($"Can not synchronize, file: '{helper.NewFileName}' is already opened, close the file to synchronize correctly");
                            return false;
                        }
                        continue;
                    case PageSynchronizationAction.NewDrawing:
                        path = GetDrawingPath(helper.NewFileName);
                        if (!openDrawings.Contains(path))
                        {
                            continue;
                        }
                        Messages.ShowError($"Can not synchronize, file: '{helper.NewFileName}' is already opened, close the file to synchronize correctly");
                        return false;
                    // UpdateGuid and AcadGuidIssue pages are not checked here. Any open document
                    // for them is saved and closed later by ClearDocumentEditor.
                    default:
                        continue;
                }
            }
            return true;
        }

        //If a renamed page's new drawing already exists and belongs to the project
        //then rename cannot be performed since rename would override that drawing
        private bool ValidatePossibleDuplicateDrawings(List<ElectricalPageHelper> electricalPages, List<string> allProjectDrawings)
        {
            foreach (ElectricalPageHelper helper in electricalPages)
            {
                if (helper.Action == PageSynchronizationAction.RenameDrawing)
                {
                    string newPagePath = GetDrawingPath(helper.NewFileName);
                    if (!File.Exists(newPagePath))
                    {
                        continue;
                    }

                    if (allProjectDrawings.Contains(helper.NewFileName))
                    {
                        Messages.ShowError($"Cannot rename {helper.OldFileName} to {helper.NewFileName}, renamed file already exists in project");
                        return false;
                    }
                    // The existing file is not listed in the project, so it is deleted to let the
                    // later File.Move succeed. Files deleted this way stay deleted even if a later
                    // page fails this check.
                    File.Delete(newPagePath);
                }
            }
            return true;
        }

        private void AddDrawingsToProject(string addToProjectCommands)
        {
            // Returns when the command string is null or empty.
            if (!addToProjectCommands.IsNotNullOrEmpty())
            {
                return;
            }
            // The project reload is queued ahead of the collected add-page commands.
            SendCommand(AutoCadCliCommand.ReReadProject); //Reload the electrical project
            SendCommand(addToProjectCommands); // Add newly created 
        }

        private string GetPath(ElectricalPage page)
        {
            // Joins the non-empty values of LevelName1 to LevelName6 with "/". Level 1 "Plant", an
            // empty level 2 and level 3 "Room" give "Plant/Room". An empty level 1 with level 2
            // "B" gives "/B".
            string section = string.Empty;
            if (!string.IsNullOrEmpty(page.LevelName1))
            {
                section = $"{page.LevelName1}";
            }
            if (!string.IsNullOrEmpty(page.LevelName2))
            {
                section += $"/{page.LevelName2}";
            }
            if (!string.IsNullOrEmpty(page.LevelName3))
            {
                section += $"/{page.LevelName3}";
            }
            if (!string.IsNullOrEmpty(page.LevelName4))
            {
                section += $"/{page.LevelName4}";
            }
            if (!string.IsNullOrEmpty(page.LevelName5))
            {
                section += $"/{page.LevelName5}";
            }
            if (!string.IsNullOrEmpty(page.LevelName6))
            {
                section += $"/{page.LevelName6}";
            }

            return section;
        }

        private List<string> GetAutoCadElectricalDrawings(SyncEventArgs e, List<string> drawings)
        {
            // Without a selection, every project drawing is a candidate for syncing.
            if (!e.SynchronizeSelection)
            {
                return drawings;
            }

            List<ElectricalPage> electricalPages = AutoCadDrawingHelper.GetElectricalPages(e.Collection);
            List<string> names = GetDrawingNames(electricalPages);
            // File names are matched without regard to case, and the result keeps the spelling
            // from the project list.
            return drawings.Where(drawing => names.Any(x => x.EqualsIgnoreCase(drawing))).ToList();
        }

        private List<string> GetDrawingNames(List<ElectricalPage> pages)
        {
            List<string> names = new List<string>();
            pages.ForEach(page => names.Add(AutoCadDrawingHelper.GetPageFileName(page)));
            return names;
        }


        private void SynchronizeAttributeValues(GenerationDto dto)
        {
            if (dto == null || !dto.IsValid())
            {
                return;
            }

            // Queues one update command per typical. Each call replaces
            // fCurrentContext.ElectricalTypical.
            foreach (ElectricalTypical typical in dto.ElectricalPage.ElectricalTypicals)
            {
                DoExecuteUpdateTypicalVariables(typical);
            }
        }

        private void SynchronizeDrawingProperties(GenerationDto dto)
        {
            // The active document stays locked while page properties are written into the current
            // drawing.
            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                this.fCurrentContext.Drawing.SetPageProperties(dto.ElectricalPage);
                this.fCurrentContext.Drawing.SetProjectPageProperties(dto.ElectricalPage);
            }
        }
        #endregion

        #region Generation functions

        private bool CreateNewDrawing(GenerationDto dto)
        {
            if (dto == null || !dto.IsValid())
            {
                return false;
            }

            // A new drawing object built on the typical directory becomes current, so the queued
            // insert commands and the property writes below target it.
            this.fCurrentContext.SetDrawing(new TmAutoCadDrawing(_TypicalDirectory));

            this.fCurrentContext.Drawing.CreateNewDrawing(dto.PageFilePath, _TemplateFile);

            foreach (ElectricalTypical typical in dto.ElectricalPage.ElectricalTypicals)
            {
                DoExecuteInsertTypical(typical);
            }

            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                this.fCurrentContext.Drawing.SetPageProperties(dto.ElectricalPage);
                // GetElectricalPageHelperFromFile reads this GUID in later runs to match the
                // drawing to its page.
                this.fCurrentContext.Drawing.SetTemplateGuidInDrawing(dto.ElectricalPage.Guid);
            }

            SendCommand(AutoCadCliCommand.ZoomDrawing);
            this.fCurrentContext.Drawing.SaveAndClose();
            return true;
        }

        private void AddRemoveTypicalsInCurrentDrawing(GenerationDto dto)
        {
            if (dto == null || !dto.IsValid())
            {
                return;
            }

            // GUIDs are compared as strings. A page with {A,B} and a drawing with {B,C} removes C
            // and then adds A, because removal is queued before insertion.
            List<string> tmGuids = new List<string>();
            foreach (ElectricalTypical typical in dto.ElectricalPage.ElectricalTypicals)
            {
                tmGuids.Add(typical.Guid.ToString());
            }

            List<string> acadGuids = this.fCurrentContext.Drawing.GetAllTypicalGuidsFromPage();
            if(_Options.RemoveTypicalsFromExistingDrawing)
            {
                RemoveTypicalsFromExistingDrawing(dto, acadGuids, tmGuids);
            }

            if(_Options.AddTypicalToExistingDrawings)
            {
                AddTypicalToExistingDrawing(dto, tmGuids, acadGuids);
            }
        }

        private void AddTypicalToExistingDrawing(GenerationDto dto, List<string> tmGuids, List<string> acadGuids)
        {
            List<string> addedGuids = new List<string>();
            foreach (string tmGuid in tmGuids)
            {
                if (!acadGuids.Contains(tmGuid))
                {
                    addedGuids.Add(tmGuid);
                }
            }

            // Walks the page's typicals rather than addedGuids, so inserts follow the page order.
            foreach (ElectricalTypical typical in dto.ElectricalPage.ElectricalTypicals)
            {
                if (addedGuids.Contains(typical.Guid.ToString()))
                {
                    this.DoExecuteInsertTypical(typical);
                }
            }
        }

        private void RemoveTypicalsFromExistingDrawing(GenerationDto dto, List<string> acadGuids, List<string> tmGuids)
        {
            List<string> removedGuids = new List<string>();
            foreach (string acadGuid in acadGuids)
            {
                if (!tmGuids.Contains(acadGuid))
                {
                    removedGuids.Add(acadGuid);
                }
            }

            foreach (string removedGuid in removedGuids)
            {
               DoExecuteRemoveTypical(removedGuid);
            }
        }
        #endregion

        #region Properties

        private ElectricalSettings InitializeElectricalProjectSettings(SyncEventArgs e)
        {
            ElectricalSettings settings;
            ApiElectricalService service = new ApiElectricalService();
            // With a selection, only the selected collection is loaded. A null e loads the full
            // project.
            if (e != null && e.SynchronizeSelection)
            {
                settings = service.GetElectricalSettings(_Options.Project, e.Collection);
            }
            else
            {
                settings = service.GetElectricalSettings(_Options.Project);
            }

            if (settings == null)
            {
                return null;
            }

            if (!AreProjectPropertiesValid(settings))
            {
                return null;
            }

            // For "C:\P\proj.wdp" this gives "C:\P\", so GetDrawingPath("A.dwg") returns
            // "C:\P\A.dwg".
            _ProjectDirectory = Path.GetDirectoryName(settings.ProjectFile) + "\\";
            _ProjectFile = settings.ProjectFile;
            _TemplateFile = settings.AutocadTemplateFile;
            _TypicalDirectory = settings.TypicalDirectory;

            // The path fields are already set when activation fails, but the caller stops on the
            // null return.
            if (InitializeProject(_ProjectFile))
            {
                return settings;
            }
            return null;
        }

        private bool AreProjectPropertiesValid(ElectricalSettings settings)
        {
            // Checks run in order, and the first failure shows its message and stops the rest.
            if (!File.Exists(settings.ProjectFile))
            {
                Messages.ShowError($"Project file: {settings.ProjectFile} not found");
                return false;
            }

            if (!string.Equals(Path.GetExtension(settings.ProjectFile), AutoCadFileHelper.WdpExtension, StringComparison.CurrentCultureIgnoreCase))
            {
                Messages.ShowError($"Project file has a wrong extension!\nCurrent file: {settings.ProjectFile}");
                return false;
            }

            if (!File.Exists(settings.AutocadTemplateFile))
            {
                Messages.ShowError($"Template file: {settings.AutocadTemplateFile} not found");
                return false;
            }

            if (!string.Equals(Path.GetExtension(settings.AutocadTemplateFile), AutoCadFileHelper.DwtExtension, StringComparison.CurrentCultureIgnoreCase))
            {
                Messages.ShowError($"Template file has a wrong extension!\nCurrent file: {settings.AutocadTemplateFile}");
                return false;
            }

            if (!Directory.Exists(settings.TypicalDirectory))
            {
                Messages.ShowError($"Typical directory: {settings.TypicalDirectory} not found");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes sure the given project is the active AutoCAD Electrical project.
        /// - When the active project already matches, nothing needs to be changed.
        /// - Otherwise the active project is set to the project derived from typicalmanager.
        /// - Synchronization cannot continue if the active project cannot be set.
        /// </summary>
        /// <param name="projectFile">Project file to activate</param>
        /// <returns>whether or not the project could be successfully activated</returns>
        internal bool InitializeProject(string projectFile)
        {
            // The comparison ignores case. The set-active command is queued only when the active
            // project differs.
            if (!GetActiveProject().EqualsIgnoreCase(projectFile))
            {
                string currentProjectFile = AutoCadFileHelper.ConvertToAutoCADPath(projectFile);
                SendCommand(AutoCadCliCommand.SetActiveProject(currentProjectFile));
            }

            // Checks the active project again after the command was queued, and fails if it still
            // differs.
            if (!GetActiveProject().EqualsIgnoreCase(projectFile))
            {
                Messages.ShowError($"AutoCAD project '{projectFile}' could not be activated synchronization can not continue");
                return false;
            }

            return true;
        }

        private string GetActiveProject()
        {
            using (ResultBuffer rb = new ResultBuffer())
            {
                // Calls the LISP function ace_getactiveproject through Application.Invoke. Only a
                // single text result is accepted; anything else gives an empty string, which then
                // differs from the project file.
                rb.Add(new TypedValue((int)LispDataType.Text, "ace_getactiveproject"));

                using (ResultBuffer res = Application.Invoke(rb))
                {
                    if (res == null)
                        return string.Empty;
                    TypedValue[] tvs = res.AsArray();
                    if (tvs.Length == 1)
                    {
                        TypedValue value = tvs[0];
                        if (value.TypeCode == (short)LispDataType.Text)
                        {
                            return value.Value.ToStringNullSafe();
                        }
                    }
                    return string.Empty;
                }
            }
        }

        private string GetDrawingPath(string fileName)
        {
            // Plain concatenation without a separator, so it relies on the trailing backslash
            // stored in _ProjectDirectory.
            return _ProjectDirectory + fileName;
        }
        #endregion

        #region Executable typical functions

        private void DoExecuteInsertTypical(ElectricalTypical typical)
        {
            // Stores the typical before queuing, so InsertTypical can read it when the command
            // runs.
            this.fCurrentContext.ElectricalTypical = typical;
            SendCommand(AutoCadCliCommand.InsertTypical);
        }

        private void DoExecuteRemoveTypical(string guid)
        {
            _GuidToDelete = guid;
            SendCommand(AutoCadCliCommand.RemoveTypical);
        }

        private void DoExecuteUpdateTypicalVariables(ElectricalTypical typical)
        {
            this.fCurrentContext.ElectricalTypical = typical;
            SendCommand(AutoCadCliCommand.UpdateTypicalVariables);
        }

        /// <summary>
        /// Callback for the insert command. Returns without doing anything when no typical was
        /// stored.
        /// </summary>
        internal void InsertTypical()
        {
            if (this.fCurrentContext.ElectricalTypical == null)
            {
                return;
            }

            this.fCurrentContext.Drawing.InsertTypical(this.fCurrentContext.ElectricalTypical);
        }

        /// <summary>
        /// Callback for the update command. Applies the stored typical to the current drawing.
        /// </summary>
        internal void UpdateTypicalVariable()
        {
            if (this.fCurrentContext.ElectricalTypical == null)
            {
                return;
            }

            this.fCurrentContext.Drawing.UpdateTypical(this.fCurrentContext.ElectricalTypical);
        }

        /// <summary>
        /// Callback for the remove command. Reads the GUID stored by DoExecuteRemoveTypical and
        /// does nothing when it is null or empty.
        /// </summary>
        internal void RemoveTypical()
        {
            if (string.IsNullOrEmpty(_GuidToDelete))
            {
                return;
            }
            this.fCurrentContext.Drawing.RemoveTypical(_GuidToDelete);
        }

        private void SendCommand(string command)
        {
            // Every command in this class is queued here rather than run directly.
            fQueuedCommandService.AddCommand(command);
        }
        #endregion

        /// <summary>
        /// Bundles a page with its target file name and full path. Each generation and sync step
        /// checks IsValid before using it.
        /// </summary>
        private class GenerationDto
        {
            internal ElectricalPage ElectricalPage { get; }

            internal string PageFileName { get; }
            internal string PageFilePath { get; }

            internal GenerationDto(ElectricalPage page, string pageFileName, string pagePath)
            {
                this.ElectricalPage = page;
                this.PageFileName = pageFileName;
                this.PageFilePath = pagePath;
            }

            internal bool IsValid()
            {
                // Requires a page and non-empty file name and path. A page with an empty file name
                // is skipped by every step.
                return this.ElectricalPage != null && 
                    !this.PageFileName.IsNullOrEmpty() && 
                    !this.PageFilePath.IsNullOrEmpty();
            }
        }

    }
}
