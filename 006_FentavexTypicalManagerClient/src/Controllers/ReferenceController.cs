/*
 * Finds the items that reference a given referable object and lists them in one reused, non-modal
 * FindReferencesForm. Both DoOnFindReferences entry points lead to ShowAllReferences, which
 * fetches references behind a progress dialog and either fills the form or reports that there are
 * none. The table has one column for each distinct identifying-property key across all references,
 * plus a column holding the Reference itself. GoToReference switches the active project when the
 * reference names another one, then changes screen. The form's show-on-top choice is saved to user
 * settings when it closes and read back when a new form is made.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using Interface.BusinessLayer.Enum;
    using Forms;
    using Interfaces;
    using Interface.BusinessLayer.BusinessObject;
    using Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Events;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.Enum;
    using BusinessConstants = App.SettingKeys;

    internal class ReferenceController : BaseController, IReferenceController
    {
        #region Fields

        /// <summary>
        /// Resolved from ServiceLocator on first use and replaceable through the Instance setter.
        /// </summary>
        private static IReferenceController fInstance;

        /// <summary>
        /// At most one form is kept; it is reused while it shows the same referable's GlobalId.
        /// </summary>
        private FindReferencesForm fFindReferencesForm;

        /// <summary>
        /// Caches display names per entity type for the lifetime of this controller.
        /// </summary>
        private readonly IDictionary<EntityType, string> fDisplayNames = new Dictionary<EntityType, string>();

        #endregion

        #region Constructors

        public ReferenceController() : base(GuiView.Global)
        {
        }

        #endregion

        internal static IReferenceController Instance
        {
            get => fInstance ?? (fInstance = ServiceLocator.Get<IReferenceController>());
            set => fInstance = value;
        }

        #region Event Handler

        private IReadOnlyCollection<Reference> FindAllReferences(IReferable referable)
        {
            // Materialised once, because the result is enumerated several times (Any, two
            // GetColumnNames passes, the row loop) and should not query the service again.
            return BusinessServices.ReferenceService.FindAllReferences(referable).ToList();
        }

        public void DoOnFindReferences(object sender, FindAllReferencesEventArgs eventArgs)
        {
            // Selections that are not IReferable are ignored without any message.
            if (eventArgs.SelectedObject is IReferable referable)
            {
                DoOnFindReferences(referable, eventArgs.IsGoToReferenceEnabled);
            }
        }

        void IReferenceController.DoOnFindReferences(IReferable referable, bool isGoToReferenceEnabled)
        {
            DoOnFindReferences(referable, isGoToReferenceEnabled);
        }

        private void DoOnFindReferences(IReferable referable, bool isGoToReferenceEnabled)
        {
            Log.InfoFormat("Find references", "Find", referable.TypeDisp);
            ShowAllReferences(referable, isGoToReferenceEnabled);
        }

        #endregion

        #region Show References Dialog

        private void ShowAllReferences(IReferable referable, bool isGoToReferenceEnabled)
        {
            // The finally block closes the progress dialog even when the reference service throws.
            DialogProgress.ShowForm();
            try
            {
                IReadOnlyCollection<Reference> references = FindAllReferences(referable);
                if (references.Any())
                {
                    ShowAllReferencesDialog(referable, references, isGoToReferenceEnabled);
                }
                else
                {
                    ShowNoReferencesDialog();
                }
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        void IReferenceController.GoToReference(Reference info, IReferable referable)
        {
            if (info == null)
            {
                return;
            }
            Log.InfoFormat("Find references", "Go To", referable.TypeDisp);
            // The permission is taken from the referencing entity's type and decides which screen
            // is opened at the end.
            UserPermission permission = ReferenceHelper.GetUserPermissionFromType(info.EntityType);

            // Only references carrying a Project identifying property trigger the project check;
            // others go straight to the screen change.
            if (info.IdentifyingProperties.ContainsKey(ResourceGridHeaders.Gridheader_Project))
            {
                string referencedProject = (string)info.IdentifyingProperties[ResourceGridHeaders.Gridheader_Project];
                // A null active project counts as different, so with no active project and a
                // referenced project "A" the user is asked to switch.
                if (IsNotActiveProject(referencedProject))
                {
                    if (FormDialog.ShowWarningCancelableDialog(ResourceMessages.Question_GotoProjectChangeActive) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // The project is matched by name, and the first match wins.
                    var project = BusinessServices.ProjectService.GetAllProjects().FirstOrDefault(p => p.Name == referencedProject);
                    if (project == null)
                    {
                        FormDialog.ShowWarningDialog(ResourceMessages.WarningProjectNotFoundInFindAllReferences);
                        return;
                    }
                    SetSelectedProject(project);
                }
            }

            // Reached when there is no project column, when the project is already active, or once
            // the switch has succeeded.
            TmClientApplication.FormController.ChangeScreenByPermission(permission);
        }


        private void SetSelectedProject(IProject project)
        {
            try
            {
                // Showing the progress form inside the try means CloseProgressForm runs even if
                // showing or selecting fails.
                ApplicationController.ShowProgressForm(WaitAction.Loading);
                BusinessServices.ProjectService.SetSelectedProject(project);
            }
            finally
            {
                ApplicationController.CloseProgressForm();
            }
        }

        private bool IsNotActiveProject(string referencedProject)
        {
            return referencedProject != BusinessServices.ProjectService.ActiveProject?.Name;
        }

        void IReferenceController.RefreshAllReferencesDialog(IReferable referable)
        {
            DialogProgress.ShowForm();
            try
            {
                // The referable is reloaded first; a null result is treated as having no
                // references.
                referable = BusinessServices.ReferenceService.RefreshCopy(referable);
                IReadOnlyCollection<Reference> references = new List<Reference>();
                if (referable != null)
                {
                    Log.InfoFormat("Find references", "Refresh", referable.TypeDisp);
                    references = FindAllReferences(referable);
                }
                // When the refreshed item has no references left, the user is told so and the open
                // form is closed.
                if (references.Any())
                {
                    ShowAllReferencesDialog(referable, references, false);
                }
                else
                {
                    FormDialog.ShowInformationDialog(ResourceMessages.Info_SelectedItemHasNoReferences);
                    fFindReferencesForm.Close();
                }
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        public void SetGoToReferenceEnabledState(bool isGoToReferenceEnabled)
        {
            // Does nothing when no form has been created yet.
            if (fFindReferencesForm?.FindReferencesUC == null)
            {
                return;
            }

            fFindReferencesForm.FindReferencesUC.IsGoToReferenceEnabled = isGoToReferenceEnabled;
        }

        private void ShowAllReferencesDialog(IReferable referable, IReadOnlyCollection<Reference> references, bool isGoToReferenceEnabled)
        {
            // There are three cases. With no form, or a disposed one, a new form uses the given
            // flag. With a different GlobalId, a new form keeps the old form's flag. With the same
            // GlobalId, the form is reused and the passed flag is ignored.
            if (fFindReferencesForm == null || fFindReferencesForm.IsDisposed)
            {
                fFindReferencesForm = CreateReferenceForm(referable);
                fFindReferencesForm.FindReferencesUC.IsGoToReferenceEnabled = isGoToReferenceEnabled;
            }
            else if (fFindReferencesForm.FindReferencesUC.Referable.GlobalId != referable.GlobalId)
            {
                bool wasGoToReferenceEnabled = fFindReferencesForm.FindReferencesUC.IsGoToReferenceEnabled;
                // Closing first fires FindReferencesFormClosed, so the old form's show-on-top
                // choice is saved before CreateReferenceForm reads the setting.
                fFindReferencesForm.Close();
                fFindReferencesForm = CreateReferenceForm(referable);
                fFindReferencesForm.FindReferencesUC.IsGoToReferenceEnabled = wasGoToReferenceEnabled;
            }

            var dataSource = MakeDataTable(references);
            var displayFields = GetDisplayFields(references);
            // Data and display fields both come from GetColumnNames over the same references, so
            // the table columns and the grid fields line up.
            fFindReferencesForm.FindReferencesUC.Configure(dataSource, displayFields);
            fFindReferencesForm.Show();
            fFindReferencesForm.FindReferencesUC.BestFitColumns();
            fFindReferencesForm.Focus();
        }

        private void ShowNoReferencesDialog()
        {
            FormDialog.ShowInformationDialog(ResourceMessages.Info_SelectedItemHasNoReferences);
        }

        /// <summary>
        /// ReferencedIn comes first, then keys in order of first appearance. For example, type A
        /// with keys {Name, Expression} and type B with {Project, Name} give ReferencedIn, Name,
        /// Project, Expression after Distinct and the reorder.
        /// </summary>
        private static IEnumerable<string> GetColumnNames(IEnumerable<Reference> references)
        {
            var columnNames = new List<string> { ResourceGridHeaders.ReferencedIn };
            foreach (IGrouping<EntityType, Reference> referenceGroup in references.GroupBy(r => r.EntityType))
            {
                columnNames.AddRange(referenceGroup.SelectMany(x => x.IdentifyingProperties.Keys));
            }

            return ReorderExpressionColumnToLastPosition(columnNames.Distinct().ToList());
        }

        private static IEnumerable<string> ReorderExpressionColumnToLastPosition(IList<string> columnNames)
        {
            // IndexOf returns -1 when no reference has an Expression key, and then the list is
            // returned unchanged.
            var columnPosition = columnNames.IndexOf(ResourceGridHeaders.Gridheader_Expression);
            if (columnPosition > -1)
            {
                columnNames.RemoveAt(columnPosition);
                columnNames.Add(ResourceGridHeaders.Gridheader_Expression);
            }

            return columnNames;
        }

        private List<GridField> GetDisplayFields(IEnumerable<Reference> references)
        {
            var displayFields = new List<GridField>();
            foreach (string columnName in GetColumnNames(references))
            {
                // The Expression column gets a fixed width, while every other column is
                // best-fitted.
                var bestFit = columnName != ResourceGridHeaders.Gridheader_Expression;
                displayFields.Add(new GridField(typeof(string), columnName, columnName, true) { BestFit = bestFit, FixedWidth = !bestFit });
            }

            // Index 0 is ReferencedIn, which GetColumnNames puts first, so rows sort by the
            // referencing entity's display name.
            displayFields[0].SortOrder = ColumnSortOrder.Ascending;
            return displayFields;
        }

        private DataTable MakeDataTable(IReadOnlyCollection<Reference> references)
        {
            var dataSource = new DataTable();
            foreach (string columnName in GetColumnNames(references))
            {
                dataSource.Columns.Add(columnName);
            }

            // Not among the display fields, this column carries each row's Reference object
            // alongside its values.
            dataSource.Columns.Add("EntityColumn", typeof(Reference));

            foreach (var reference in references)
            {
                var dataRow = dataSource.NewRow();
                dataRow[ResourceGridHeaders.ReferencedIn] = GetDisplayName(reference.EntityType);
                // Every key here has a column, because the columns were built from these same
                // references.
                foreach (var identifyingProperty in reference.IdentifyingProperties)
                {
                    dataRow[identifyingProperty.Key] = identifyingProperty.Value;
                }

                dataRow["EntityColumn"] = reference;
                dataSource.Rows.Add(dataRow);
            }

            return dataSource;
        }

        private string GetDisplayName(EntityType entityType)
        {
            // ReferenceHelper builds each entity type's name once; repeated rows of that type
            // reuse the cached string.
            if (!fDisplayNames.ContainsKey(entityType))
            {
                fDisplayNames.Add(entityType, ReferenceHelper.BuildDisplayName(entityType));
            }

            return fDisplayNames[entityType];
        }

        private FindReferencesForm CreateReferenceForm(IReferable referable)
        {
            // A missing or unparsable setting gives false, so the form is then not kept on top.
            bool stayOnTop = GetTopMostFromUserSettings();
            var form = new FindReferencesForm(referable, stayOnTop);
            // When closed, the form's ShowOnTop state is written back to user settings.
            form.FormClosed += FindReferencesFormClosed;
            return form;
        }

        private void FindReferencesFormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is FindReferencesForm findReferencesForm)
            {
                SaveTopMostToUserSettings(findReferencesForm.ShowOnTop);
            }
        }

        private bool GetTopMostFromUserSettings()
        {
            if (bool.TryParse(BusinessServices.UserSetting.GetUserSettingsValue(BusinessConstants.FindReferenceFormShowOnTop),
                out var stayOnTop))
            {
                return stayOnTop;
            }

            return false;
        }

        private void SaveTopMostToUserSettings(bool showOnTop)
        {
            // bool.ToString writes "True" or "False", which bool.TryParse in
            // GetTopMostFromUserSettings reads back.
            BusinessServices.UserSetting.UpdateUserSetting(BusinessConstants.FindReferenceFormShowOnTop, showOnTop.ToString());
        }

        #endregion
    }
}
