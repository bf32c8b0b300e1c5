/*
 * Abstract base controller for software typicals. It builds a tab holding a typicals grid next to
 * a file viewer, and keeps the viewer showing the text of the focused typical. It runs a modal
 * import dialog, asks about file names that already exist, and imports through the TypicalSoftware
 * business service. It also lets the user swap a typical's file through an open-file dialog,
 * committed in an isolated unit of work. Derived classes supply the stored directory and plugin,
 * the typicals collection and the tab page; GetTypicalsUC stores the permissions and grid that
 * BuildForm and the import path use later.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using MoreLinq;
using MoreLinq.Extensions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Services;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Helpers;
using Fentavex.TypicalManager.Services;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

#endregion

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// T is limited to TypicalBase types that also implement IReferableOid; the grid code below
    /// still casts rows to TypicalSoftware or ITypicalLogical and ignores rows that fail the cast.
    /// </summary>
    public abstract class TypicalSoftwareBaseController<T> : TypicalController<T>, ITypicalSoftwareBaseController<T> where T : TypicalBase, IReferableOid
    {
        #region Fields

        /// <summary>
        /// Set only in GetTypicalsUC and passed to GetActivePlugins when the import dialog opens,
        /// so GetTypicalsUC must run before an import is started.
        /// </summary>
        private ModulePermission fModulePermissions;
        /// <summary>
        /// Holds the import dialog last created by DoOnImportTypicals; CloseForm closes it from
        /// inside the dialog's Import callback.
        /// </summary>
        private NewSoftwareImportForm fNewSoftwareImportForm;
        private TabViewUC fTypicalImportTab;
        private IFileViewerUC fTypicalViewerUC;
        /// <summary>
        /// Refreshed each time the import dialog opens and read by the load-settings handler, so
        /// the stored plugin is chosen from the current active list.
        /// </summary>
        private IEnumerable<IPluginModuleSetting> fPluginModuleSettings;

        #endregion

        #region Constructor

        protected TypicalSoftwareBaseController(GuiView view, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(view, gridColumnHeaderRefreshExtender)
        {
        }

        protected TypicalSoftwareBaseController(Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(gridColumnHeaderRefreshExtender)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The library's logical and SCADA typicals.
        /// </summary>
        protected ITypicalSoftwareService typicalManagerGroupInternalServices => BusinessServices.TypicalSoftware;

        internal TabViewUC TypicalImportTab
        {
            get
            {
                return fTypicalImportTab;
            }

            set
            {
                // Assigning the same reference again does nothing.
                if (fTypicalImportTab == value)
                {
                    return;
                }

                fTypicalImportTab = value;
            }
        }

        internal IFileViewerUC TypicalViewer
        {
            get
            {
                return fTypicalViewerUC;
            }

            set
            {
                // Assigning the same reference again does nothing.
                if (fTypicalViewerUC == value)
                {
                    return;
                }

                fTypicalViewerUC = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the one-page tab and a fresh file viewer, fills the viewer from the record
        /// already focused in the typicals grid, then hands tab and viewer to DoViewChanged.
        /// </summary>
        public void BuildForm()
        {
            TabViewUC.TabPage tabPageSoftware = GetTabPageSoftwareTypicals();
            List<TabViewUC.TabPage> pagesType = new List<TabViewUC.TabPage>() { tabPageSoftware };

            TypicalViewer = FileViewerService.Instance.GetFileViewerUC();

            // Relies on the page's control being a TypicalsUC; if no record is focused or it is
            // not a TypicalSoftware, the viewer stays empty until DoOnTypicalSoftwareChanged
            // fires.
            TypicalSoftware activeTypicalSoftware = ((TypicalsUC)tabPageSoftware.Control).Typicals.GetFocusedRecord() as TypicalSoftware;

            if (activeTypicalSoftware != null)
            {
              TypicalViewer.SetData(activeTypicalSoftware.TypicalTextFile, activeTypicalSoftware.Name, DataType.Text, string.Empty);
            }

            TypicalImportTab = new TabViewUC(pagesType);
            SetTags(TypicalImportTab, Position.Left);
            // Uses ImportTypicalsUC, which GetTypicalsUC assigns, so the page must have been built
            // through it first.
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ImportTypicalsUC.Typicals);
            DoViewChanged(TypicalImportTab, TypicalViewer);
        }

        #endregion Public methods

        #region Protected methods

        protected abstract string GetDirectoryTypical();

        protected abstract void SaveDirectoryTypical(string importPath);

        protected abstract IPluginModuleSetting LoadSelectedPlugin(IEnumerable<IPluginModuleSetting> pluginModuleSettings);

        protected abstract void SaveSelectedPlugin(IPluginModuleSetting pluginModuleSetting);

        protected abstract XPCollection<TypicalSoftware> GetAllTypicals(bool onlyEnabled);

        /// <summary>
        /// Creates a new TypicalsUC, stores it in ImportTypicalsUC and wires its events. It then
        /// binds all typicals, not only enabled ones, with one detail level for typical variables.
        /// No row is active at the start.
        /// </summary>
        protected TypicalsUC GetTypicalsUC(ModulePermission modulePermissions, List<GridField> displayFields)
        {
            fModulePermissions = modulePermissions;
            ImportTypicalsUC = new TypicalsUC();

            SetDelegates(ImportTypicalsUC);
            SetTags(ImportTypicalsUC.Typicals, Position.Left);

            List<DetailType> detailTypes = GetTypicalVariables();
            ImportTypicalsUC.Configure(GetAllTypicals(false), displayFields, detailTypes);
            ImportTypicalsUC.Typicals.SetActiveRow(null);

            return ImportTypicalsUC;
        }

        protected abstract TabViewUC.TabPage GetTabPageSoftwareTypicals();

        private List<DetailType> GetTypicalVariables()
        {
            // The detail grid is bound to the TypicalVariables collection of each typical and
            // shows the columns from GetDetailFieldsTypicals.
            DetailType detTypeTypicals = new DetailType(Data.Language.GetLanguageText("Caption_TypicalVariables"), nameof(TypicalBase.TypicalVariables), GetDetailFieldsTypicals());

            return new List<DetailType>(1) { detTypeTypicals };
        }

        private List<GridField> GetDetailFieldsTypicals()
        {
            string nameText = Data.Language.GetLanguageText("Gridheader_TypicalVariable");
            string defaultText = Data.Language.GetLanguageText("Gridheader_TypicalVariableValue");
            string typeText = Data.Language.GetLanguageText("Gridheader_TypicalVariableType");

            // Variables are sorted by name ascending; the other two columns keep their insertion
            // order.
            return new List<GridField>
                       {
                           new GridField(typeof(string), nameof(TypicalVariable.Name), nameText, true, ColumnSortOrder.Ascending),
                           new GridField(typeof(string), nameof(TypicalVariable.Default), defaultText, false),
                           new GridField(typeof(string), nameof(TypicalVariable.TypeAsString), typeText, true)
                       };
        }

        /// <summary>
        /// Base wiring runs first, then the software-specific import, unbound-column, focus-change
        /// and edit-button handlers are added.
        /// </summary>
        protected override void SetDelegates(TypicalsUC typicalsUC)
        {
            base.SetDelegates(typicalsUC);

            typicalsUC.OnImportTypicals += DoOnImportTypicals;
            typicalsUC.OnCustomUnboundColumnData += DoOnCustomUnboundColumnData;
            typicalsUC.OnTypicalChanged += DoOnTypicalSoftwareChanged;
            typicalsUC.OnEditButtonClick += DoShowOpenFileDialog;
        }

        /// <summary>
        /// The three Encoding-column handlers are attached before the base wiring runs.
        /// </summary>
        protected override void SetDelegates(IBaseTreeViewUC baseTreeViewUC)
        {
            baseTreeViewUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            baseTreeViewUC.GridView.ShowingEditor += DoShowEditor;
            baseTreeViewUC.GridView.CustomDrawCell += DoCustomDrawCell;

            base.SetDelegates(baseTreeViewUC);
        }

        /// <summary>
        /// Loads the active plugins for the stored permissions and shows the import dialog modally.
        /// The Import and settings events fire while ShowDialog blocks, and the finally block
        /// disposes the dialog even when one of them throws.
        /// </summary>
        private void DoOnImportTypicals()
        {
            fPluginModuleSettings = BusinessServices.PluginModuleSetting.GetActivePlugins(fModulePermissions);

            NewSoftwareImportForm form = fNewSoftwareImportForm = new NewSoftwareImportForm(fPluginModuleSettings);

            try
            {
                SetEvents(fNewSoftwareImportForm);
                fNewSoftwareImportForm.InitComponent();
                fNewSoftwareImportForm.Text = Data.Language.GetLanguageText("Caption_Import");
                fNewSoftwareImportForm.ShowDialog();
            }
            finally
            {
                if (form != null)
                {
                    form.Dispose();
                }
            }
        }

        private void SetEvents(NewSoftwareImportForm form)
        {
            form.Import += DoImportSoftwareTypicals;
            form.OnLoadUserSettings += fNewSoftwareImportForm_OnLoadUserSettings;
            form.OnSaveUserSettings += fNewSoftwareImportForm_OnSaveUserSettings;
        }

        /// <summary>
        /// Fills the dialog with the stored directory and the stored plugin, matched against the
        /// plugin list loaded when the dialog opened.
        /// </summary>
        private void fNewSoftwareImportForm_OnLoadUserSettings(NewSoftwareImportForm form)
        {
            form.Directory = GetDirectoryTypical();
            form.SelectedPlugin = LoadSelectedPlugin(fPluginModuleSettings);
        }

        /// <summary>
        /// Hands the dialog's current directory and plugin to the derived class to persist.
        /// </summary>
        private void fNewSoftwareImportForm_OnSaveUserSettings(NewSoftwareImportForm form)
        {
            SaveDirectoryTypical(form.Directory);
            SaveSelectedPlugin(form.SelectedPlugin);
        }

        /// <summary>
        /// Supplies values for unbound grid columns; rows that are not TypicalSoftware are left
        /// untouched.
        /// </summary>
        private void DoOnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!(e.Row is TypicalSoftware data))
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                case nameof(TypicalBase.FileName):
                    // FileName is only ever read here; values set back by the grid are ignored.
                    if (e.IsGetData)
                    {
                        e.Value = data.FileName;
                    }

                    break;
                case "Used":
                    var inUse = data.InUse;
                    // The Used column shows an in-use sign from the typical's InUse flag through
                    // GridHelper.
                    GridHelper.SetInUseSign(e, "Used", inUse);
                    break;
            }
        }

        /// <summary>
        /// Refreshes the viewer on focus change: a TypicalSoftware shows its text file under its
        /// name, and anything else, including null, clears the viewer. Nothing happens before
        /// BuildForm has created the viewer.
        /// </summary>
        private void DoOnTypicalSoftwareChanged(GridView sender, IFentavexBase fentavexObject)
        {
            if (TypicalViewer != null)
            {
                if (fentavexObject is TypicalSoftware typicalSoftware)
                {
                    TypicalViewer.SetData(typicalSoftware.TypicalTextFile, typicalSoftware.Name, DataType.Text, string.Empty);
                }
                else
                {
                    TypicalViewer.SetData(string.Empty, string.Empty, DataType.Text, string.Empty);
                }
            }
        }

        /// <summary>
        /// Lets the user pick a new file for the active typical. The filter comes from the file
        /// extensions of its plugin, and the dialog opens in the stored typical directory. Nothing
        /// happens when no typical is active.
        /// </summary>
        private void DoShowOpenFileDialog(object sender, ButtonPressedEventArgs e)
        {
            var activeTypical = ImportTypicalsUC.GetActiveTypical<TypicalSoftware>();

            if (activeTypical == null)
            {
                return;
            }

            using (var openFileDialogTypical = new OpenFileDialog())
            {
                openFileDialogTypical.Multiselect = false;
                openFileDialogTypical.Filter = FileHelper.GetFileFilter(activeTypical.PluginModuleSetting.FileExtensions);
                openFileDialogTypical.FilterIndex = 1;
                openFileDialogTypical.InitialDirectory = GetDirectoryTypical();

                // The actual change is made in the FileOk handler, which fires only when the user
                // confirms a file.
                openFileDialogTypical.FileOk += FileDialogTypical_FileOk;
                openFileDialogTypical.ShowDialog();
            }
        }

        /// <summary>
        /// Rebinds the active typical to the chosen file. It edits a nested copy in an isolated
        /// unit of work and commits it. On any exception the isolated changes are cancelled and the
        /// message is shown as a warning.
        /// </summary>
        private void FileDialogTypical_FileOk(object sender, CancelEventArgs args)
        {
            var activeTypicalSoftware = GetTypicalSoftware();

            using (var isolatedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
            {
                try
                {
                    var nestedTypical = isolatedUnitOfWork.GetNestedObject<TypicalSoftware>(activeTypicalSoftware);
                    // SafeFileName is the name without its folder, so only the file name is stored
                    // on the typical.
                    nestedTypical.FileName = (sender as OpenFileDialog)?.SafeFileName;
                    BusinessServices.Data.CommitIsolatedChanges(true);
                }
                catch (Exception ex)
                {
                    BusinessServices.Data.CancelIsolatedChanges();
                    FormDialog.ShowWarningDialog(ex.Message);
                }
            }
            // Runs whether the commit succeeded or was cancelled, so the grid saves pending edits
            // and refocuses the same typical either way.
            SetActiveTypicalSoftware(activeTypicalSoftware);
        }

        private TypicalSoftware GetTypicalSoftware()
        {
            return ImportTypicalsUC.GetActiveTypical<TypicalSoftware>();
        }

        private void SetActiveTypicalSoftware(TypicalSoftware typicalSoftware)
        {
            // Pending grid edits are saved before the active typical is set again.
            ImportTypicalsUC.Typicals.SaveModifications();
            ImportTypicalsUC.SetActiveTypical(typicalSoftware);
        }

        /// <summary>
        /// Handles the dialog's Import event. It first asks about file names that already exist for
        /// the plugin, and a Cancel answer stops the import with the dialog left open. Otherwise it
        /// commits pending data, imports, closes the dialog and focuses the first new typical.
        /// </summary>
        private void DoImportSoftwareTypicals(ImportTypicalData importData)
        {
            List<string> duplicateFiles = BusinessServices.TypicalSoftware.GetDuplicateFileNames(importData.PluginModuleSetting, importData.FileNames);

            FormDialogSelection dialogResult = default(FormDialogSelection);

            if (duplicateFiles.Count > 0)
            {
                dialogResult = ShowDuplicatesMessageForm(importData, duplicateFiles);
            }

            if (dialogResult == FormDialogSelection.Cancel)
            {
                return;
            }

            // Pending changes are committed before the import creates new objects.
            BusinessServices.Data.CommitAll();
            List<TypicalSoftware> newTypicals = CreateTypicals(importData);
            // Closing the dialog here makes ShowDialog in DoOnImportTypicals return, which then
            // disposes it.
            CloseForm();

            if (newTypicals != null && newTypicals.Any())
            {
                ImportTypicalsUC.SetActiveTypical(newTypicals.First());
            }
        }

        /// <summary>
        /// Asks once per duplicate, in sorted order, and may remove names from
        /// importData.FileNames. Yes keeps the file and moves on, Skip drops it, and YesToAll keeps
        /// it and every later duplicate. SkipAll drops it and every later duplicate, and Cancel
        /// stops at once. For duplicates [b, a] answered Skip then Yes, "a" is removed and Yes is
        /// returned.
        /// </summary>
        private FormDialogSelection ShowDuplicatesMessageForm(ImportTypicalData importData, List<string> duplicateFiles)
        {
            duplicateFiles.Sort();
            FormDialogSelection selection = FormDialogSelection.Cancel;

            foreach (var fileName in duplicateFiles)
            {
                string message = Data.Language.GetLanguageText("Question_Import_Duplicate_Textfile", Path.GetFileName(fileName));
                selection = FormDialogController.Instance.ShowMessageFormInformation(message, FormDialogButton.ChoseOptionsYesYesToAllSkipSkipAllCancel);

                switch (selection)
                {
                    case FormDialogSelection.YesToAll:
                        return FormDialogSelection.YesToAll;

                    case FormDialogSelection.Skip:
                        importData.FileNames.Remove(fileName);
                        break;

                    case FormDialogSelection.SkipAll:
                        // Removes from the current file to the end of the sorted list; for [a, b,
                        // c] and SkipAll on b, both b and c are dropped while a keeps its earlier
                        // answer.
                        for (var index = duplicateFiles.IndexOf(fileName); index < duplicateFiles.Count; index++)
                        {
                            importData.FileNames.Remove(duplicateFiles[index]);
                        }
                        return FormDialogSelection.SkipAll;

                    case FormDialogSelection.Cancel:
                        return FormDialogSelection.Cancel;
                }
            }

            return selection;
        }

        /// <summary>
        /// Imports the files with the dialog's group, subgroup and enabled settings, with
        /// detail-view updates suspended and always resumed in the finally block. Only a non-empty
        /// result saves everything and reloads the grid. The information dialog with the count is
        /// shown in every case where Import returns.
        /// </summary>
        private List<TypicalSoftware> CreateTypicals(ImportTypicalData importData)
        {
            ImportTypicalsUC.Typicals.DetailViewBeginUpdate();
            List<TypicalSoftware> importedTypicals;
            try
            {
                importedTypicals = BusinessServices.TypicalSoftware.Import(importData.PluginModuleSetting, importData.FileNames, importData.Group, importData.SubGroup, importData.Enabled);

                if (importedTypicals != null && importedTypicals.Any())
                {
                    DoSaveAll();
                    ImportTypicalsUC.Typicals.GridController.Reload(GetAllTypicals(false));
                }
            }
            finally
            {
                ImportTypicalsUC.Typicals.DetailViewEndUpdate();
            }

            string infoImported = Data.Language.GetLanguageText("Info_Imported_Textfiles", importedTypicals?.Count);
            FormDialog.ShowInformationDialog(infoImported);

            return importedTypicals;
        }

        private void CloseForm()
        {
            fNewSoftwareImportForm.Close();
        }

        /// <summary>
        /// Builds a read-only style grid placed on the right side, with the Encoding-column
        /// handlers, bound to the given collection and the library columns, with no row active.
        /// </summary>
        protected BaseGridUC GetImportBaseUc(XPCollection<TypicalSoftware> collSoftwareTypicals, string name)
        {
            List<GridField> displayFieldsViewLibrary = GetDisplayFieldsViewLibrary(name);

            var baseTreeViewUc = new BaseGridUC();
            SetDelegates(baseTreeViewUc);

            SetTags(baseTreeViewUc, Position.Right);

            baseTreeViewUc.GridController.Configure(collSoftwareTypicals, displayFieldsViewLibrary);
            baseTreeViewUc.SetActiveRow(null);

            return baseTreeViewUc;
        }

        /// <summary>
        /// Turns a property lambda such as x =&gt; x.PluginModuleSetting.Name into the field name
        /// string the grid binds to.
        /// </summary>
        protected static string GetPropertyName<TSource, TValue>(System.Linq.Expressions.Expression<Func<TSource, TValue>> expression) => PropertyNameHelper<TSource>.GetPropertyName(expression);

        /// <summary>
        /// Returns four columns: name, manufacturer (plugin name), group and subgroup. The name
        /// column's header is the caller's text, and only that column is sorted ascending.
        /// </summary>
        public List<GridField> GetDisplayFieldsViewLibrary(string name)
        {
            List<GridField> displayFieldsTypical = new List<GridField>
            {
                new GridField(
                    typeof(string),
                    GetPropertyName<TypicalSoftware, string>(x => x.Name),
                    name,
                    true,
                    ColumnSortOrder.Ascending
                ),
                new GridField(
                    typeof(string),
                    GetPropertyName<TypicalSoftware, string>(x => x.PluginModuleSetting.Name),
                    Data.Language.GetLanguageText("Gridheader_TypicalManufacturer"),
                    true,
                    ColumnSortOrder.None
                ),
                new GridField(
                    typeof(string),
                    GetPropertyName<TypicalSoftware, string>(x => x.Group),
                    Data.Language.GetLanguageText("Gridheader_Group"), true, ColumnSortOrder.None
                ),
                new GridField(
                    typeof(string),
                    GetPropertyName<TypicalSoftware, string>(x => x.SubGroup),
                    Data.Language.GetLanguageText("Gridheader_SubGroup"),
                    true,
                    ColumnSortOrder.None
                ),
            };

            return displayFieldsTypical;
        }

        /// <summary>
        /// In the Encoding column, logical typicals that are not templates show empty text; other
        /// rows and columns are drawn unchanged.
        /// </summary>
        private void DoCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (!e.Column.FieldName.Equals("Encoding")) return;

            var view = sender as GridView;
            if (!(view?.GetRow(e.RowHandle) is ITypicalLogical @base)) return;

            if (!@base.IsTemplate)
                e.DisplayText = string.Empty;
        }
        
        /// <summary>
        /// Colors the Encoding cell with the default item color for template typicals and the
        /// disabled color for all other logical typicals.
        /// </summary>
        protected void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView view && view.GetRow(e.RowHandle) is ITypicalLogical @base && e.Column.FieldName.Equals("Encoding"))) return;

            e.Appearance.BackColor = @base.IsTemplate ? Appearance.ItemDefaultColor : Appearance.ItemDisabledColor;
        }

        /// <summary>
        /// Blocks the editor in the Encoding column for logical typicals that are not templates, so
        /// only templates can edit their encoding there.
        /// </summary>
        private void DoShowEditor(object sender, CancelEventArgs e)
        {
            if (!(sender is GridView view && view.GetRow(view.FocusedRowHandle) is ITypicalLogical @base && view.FocusedColumn.FieldName.Equals("Encoding"))) return;

            e.Cancel = !@base.IsTemplate;
        }

        #endregion
    }
}
