/*
 * Shows CompanyStandard records either as an editable grid or as a selection grid.
 * SetConfiguration must run before BuildForm, because it sets both the GuiView mode and the
 * fEditable flag that BuildForm branches on. Build wires the editable control to the settings,
 * delete and copy handlers. BuildForSelection wires a selection control whose unbound Active
 * column marks the active company. Choosing a row there sets the active company, saves and raises
 * SelectCompanyStandard, while ReloadData rebuilds the whole form through BuildForm.
 */
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MoreLinq.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Resource = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class CompanyStandardController : BaseController<CompanyStandard>, IFormPresenter
    {
        /// <summary>
        /// Assigned only by Build, so it stays null in selection mode; Dispose therefore uses a
        /// null-conditional call.
        /// </summary>
        private CompanyStandardUC fCompanyStandardUC;
        /// <summary>
        /// Selects Build over BuildForSelection in BuildForm; false until SetConfiguration(true) is
        /// called.
        /// </summary>
        private bool fEditable;

        /// <summary>
        /// Starts in GeneralSelection mode until SetConfiguration switches it.
        /// </summary>
        public CompanyStandardController() : base(GuiView.GeneralSelection)
        {
        }

        /// <summary>
        /// Raised after a company is chosen in the selection control; while it has subscribers,
        /// DoSaveAll raises it instead of calling the base save.
        /// </summary>
        internal event NotifyChange SelectCompanyStandard;

        public void SetConfiguration(bool editable)
        {
            GuiView = editable ? GuiView.GeneralEditable : GuiView.GeneralSelection;
            fEditable = editable;
        }

        public void BuildForm()
        {
            if (fEditable)
            {
                Build();
                return;
            }

            BuildForSelection();
        }

        private void Build()
        {
            // Companies are fetched first but reach the grid only after delegates and tags are set
            // on the new control.
            var companyStandardCollection = BusinessServices.CompanyStandard.GetCompanies();

            fCompanyStandardUC = new CompanyStandardUC(GuiView);

            SetDelegates(fCompanyStandardUC);
            SetTags(fCompanyStandardUC);

            // The editable grid shows a single Name column sorted ascending.
            fCompanyStandardUC.GridController.Configure(companyStandardCollection, GetDisplayFields());

            DoViewChanged(fCompanyStandardUC);
        }

        private void BuildForSelection()
        {
            var companyStandardCollection = BusinessServices.CompanyStandard.GetCompanies();

            var companyStandardSelectionUC = new SelectCompanyStandardUC();

            SetDelegatesForSelection(companyStandardSelectionUC);
            SetTags(companyStandardSelectionUC);
            // Tags go on both the selection wrapper and its inner CompanyStandardUC, because the
            // base delegates are hooked on the inner control.
            SetTags(companyStandardSelectionUC.CompanyStandardUC);

            companyStandardSelectionUC.GridController.Configure(companyStandardCollection, GetDisplayFieldsForCompanyStandardSelection());
            // This handler supplies the values of the unbound Active column declared in the
            // selection field list.
            companyStandardSelectionUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;

            DoViewChanged(companyStandardSelectionUC);
        }

        private List<GridField> GetDisplayFields()
        {
            var caption = Resource.GetString("Gridheader_CompanyStandard");

            return new List<GridField>
            {
                new GridField(typeof(string), Constants.CompanyStandardColumnNames.Name, caption, false, ColumnSortOrder.Ascending, true)
            };
        }

        private List<GridField> GetDisplayFieldsForCompanyStandardSelection()
        {
            var captionCompanyStandard = Resource.GetString("Gridheader_CompanyStandard");
            var captionActive = Resource.GetString("Gridheader_Active");

            // Active is an unbound image column, so its cells are filled by
            // ManageCustomUnboundColumnData rather than read from the object; Name sorts
            // ascending.
            return new List<GridField>
            {
                new GridField(typeof(UnboundColumnType), Constants.CompanyStandardColumnNames.Active, captionActive, true, ColumnSortOrder.None, GridFieldDisplayFieldType.ImageWithMemo, true),

                new GridField(typeof(string), Constants.CompanyStandardColumnNames.Name, captionCompanyStandard, true, ColumnSortOrder.Ascending)
            };
        }

        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only the Active column is handled, and only when the grid asks for a value; set
            // requests are ignored.
            if (e.Column.FieldName != Constants.CompanyStandardColumnNames.Active) { return; }

            if (!e.IsGetData) { return; }

            var companyStandard = e.Row as CompanyStandard;
            var currentCompanyStandard = BusinessServices.CompanyStandard.ActiveCompany;

            // With no active company, or a row that is not a CompanyStandard, the cell stays
            // empty.
            if (companyStandard == null || currentCompanyStandard == null) { return; }

            // Rows are matched by Oid: with an active Oid of 5, only the row with Oid 5 gets the
            // select-sign bitmap, and rows 3 and 7 stay blank.
            if (currentCompanyStandard.Oid == companyStandard.Oid)
            {
                e.Value = GuiSupport.GetSelectSignBitmap();
            }
        }

        private void SetDelegatesForSelection(SelectCompanyStandardUC selectCompanyStandardUC)
        {
            // Calls base.SetDelegates on the inner control rather than this class's SetDelegates,
            // so the settings, delete and copy handlers are not wired in selection mode.
            base.SetDelegates(selectCompanyStandardUC.CompanyStandardUC);

            selectCompanyStandardUC.OnSelectCompanyStandard += DoSelectCompanyStandard;
        }

        private void DoSelectCompanyStandard(GridView sender, List<CompanyStandard> companyStandards)
        {
            if (companyStandards.IsNullOrEmpty()) { return; }

            // When several rows are selected, only the first becomes the active company.
            BusinessServices.CompanyStandard.SetActiveCompany(companyStandards.First());

            // With subscribers, DoSaveAll raises SelectCompanyStandard instead of saving, and the
            // next line raises it again.
            DoSaveAll();

            SelectCompanyStandard?.Invoke();
            // Refreshing makes the grid request the unbound values again, so the select sign moves
            // to the newly active row.
            sender.RefreshData();
        }

        private void SetDelegates(CompanyStandardUC uc)
        {
            base.SetDelegates(uc);
            uc.OnSetSettings += DoOnSetSettingsCompanyStandard;
            uc.DeleteRecord += DoDeleteCompanyStandard;            
            uc.CopyManual += DoCopyManual;
        }

        private void DoOnSetSettingsCompanyStandard(GridView sender, List<CompanyStandard> selectedObjects)
        {
            // The selection only decides whether settings open; SetSettings is called without the
            // selected companies.
            if (selectedObjects.IsNullOrEmpty()) { return; }

            var settingsController = new SettingsController();
            settingsController.SetSettings();
        }

        public override bool DoAllowDelete(List<CompanyStandard> entities, out bool showDeleteQuestion)
        {
            // Stays true so the base shows its own confirmation, and becomes false only when the
            // warning dialog below has already asked.
            showDeleteQuestion = true;
            // Null or empty lists are allowed without a license check.
            if (entities == null) { return true; }
            if (entities.Count <= 0) { return true; }

            var licenseService = ServiceLocator.Get<ILicenseService>();
            var validationResult = licenseService.CheckDeleteCompanyStandard(entities.Cast<ICompanyStandard>());

            // A license error shows its message and blocks the delete; a warning becomes a yes/no
            // question that replaces the standard prompt.
            if (validationResult.HasError)
            {
                FormDialog.ShowErrorDialog(null, validationResult.Message);
                return false;
            }

            if (validationResult.HasWarning)
            {
                showDeleteQuestion = false;
                var question = Resource.GetString("Question_DeleteUsedCompanyStandard", validationResult.Message);
                return FormDialog.ShowWarningYesNoDialog(question) == DialogResult.Yes;
            }

            return true;
        }

        private void DoDeleteCompanyStandard(object sender, DoDeleteEventArgs e)
        {
            // Takes deletion away from the base class before the early return, so even an empty
            // request performs no standard delete.
            e.StandardDeleteAction = false;
            if (e.FentavexObjects == null || e.FentavexObjects.Count == 0) { return; }

            // Null entries are dropped; Cast throws if a non-null item is not a CompanyStandard.
            var companyStandards = e.FentavexObjects.Cast<CompanyStandard>().Where(companyStandard => companyStandard != null).ToList();

            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Companies are deleted in order until one fails validation; that one throws a
                // FunctionalException and the earlier ones stay deleted.
                Delete(companyStandards);
            }
            finally
            {
                // The grid is reloaded from the service and the cursor restored whether Delete
                // succeeded or threw, so partial deletions appear.
                var companyStandardCollection = BusinessServices.CompanyStandard.GetCompanies();
                fCompanyStandardUC.GridController.Reload(companyStandardCollection);
                Cursor.Current = currentCursor;
            }
        }

        private void Delete(List<CompanyStandard> list)
        {
            foreach (var companyStandard in list)
            {
                var validationResult = companyStandard.ValidateDelete();

                // A null or empty validation result means the company may be deleted.
                if (validationResult.IsNullOrEmpty())
                {
                    BusinessServices.CompanyStandard.DeleteCompany(companyStandard);
                    continue;
                }

                throw new FunctionalException(validationResult);
            }
        }

        /// <summary>
        /// A newly added company is saved and then made the active one.
        /// </summary>
        public override void DoAddBase(CompanyStandard cs)
        {
            BusinessServices.CompanyStandard.SaveCompany(cs);
            BusinessServices.CompanyStandard.SetActiveCompany(cs);
        }

        private void DoCopyManual(IFentavexBase source)
        {
            var companyStandardSource = source as CompanyStandard;

            if (companyStandardSource == null) { return; }

            // Both values are captured inside the using block, before the form is disposed.
            bool answer;
            string newName;
            using (var copyCompanyStandardForm = new CopyCompanyStandardForm
            {
                CompanyStandardName = companyStandardSource.Name
            })
            {
                // OnValidateName writes the service's message for the proposed name back into the
                // event args.
                copyCompanyStandardForm.OnValidateName += OnValidateName;
                answer = copyCompanyStandardForm.ShowDialog() == DialogResult.OK;
                newName = copyCompanyStandardForm.CompanyStandardName;
            }

            // Cancelling the dialog leaves all data untouched.
            if (!answer) { return; }

            var currentCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DialogProgress.ShowForm(WaitAction.ShowForm);
                // CopyCompany builds the copy under the new name, SaveCompany stores it, and the
                // grid then reloads from the database.
                BusinessServices.CompanyStandard.SaveCompany(BusinessServices.CompanyStandard.CopyCompany(companyStandardSource, newName, true));
                fCompanyStandardUC.ReloadDataDb();
            }
            catch (Exception e)
            {
                // On failure, pending changes are cancelled and the focused grid row removed
                // before the error is rethrown wrapped in a FunctionalException.
                BusinessServices.Data.CancelAll();
                fCompanyStandardUC.GridView.DeleteRow(fCompanyStandardUC.GridView.FocusedRowHandle);
                throw new FunctionalException("Error in copy CompanyStandard. Please contact Fentavex support desk", e);
            }
            finally
            {
                // The progress dialog and cursor are restored on both success and failure.
                DialogProgress.CloseForm();
                Cursor.Current = currentCursor;
            }
        }

        private void OnValidateName(object sender, ValidateEventArgs e)
        {
            var service = new CompanyStandardService(BusinessServices.CompanyStandard);
            e.Message = service.ValidateToCreateNewCompanyStandard(e.Value);
        }

        public override void DoSaveAll()
        {
            // A subscriber replaces the base save; with none, the base class saves.
            if (SelectCompanyStandard != null)
            {
                SelectCompanyStandard.Invoke();
            }
            else
            {
                base.DoSaveAll();
            }
        }

        protected internal override void ReloadData()
        {
            // Reloading rebuilds the entire form, including a new user control.
            BuildForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fCompanyStandardUC?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
