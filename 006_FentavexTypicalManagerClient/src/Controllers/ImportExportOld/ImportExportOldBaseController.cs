/*
 * Shows data in a modal grid form from which the user can export to Excel or import an Excel
 * workbook back into the application. ImportData stores the data and opens ImportExportOldForm,
 * whose events are wired by SetEvents. Choosing import runs HandleImport, then ImportExcelFile,
 * then ShowStatusOverviewDialog. That last method builds a subclass container in an isolated unit
 * of work, shows a merge dialog, passes each row to SetRowValue and then commits or discards the
 * changes. The row loop and the progress dialog's cancel handler share the IsCanceled and
 * IsProcessing flags.
 */
using Res = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
	using DevExpress.Xpo;

	using Ninject;

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;

	using Fentavex.TypicalManager.BusinessLayer;
	using Fentavex.TypicalManager.Client.Business;
	using Fentavex.TypicalManager.Client.Forms;
	using Fentavex.TypicalManager.Client.UserControls.Base;
	using Fentavex.TypicalManager.Client.Utils;
	using Fentavex.TypicalManager.Common.UI;
	using Fentavex.TypicalManager.Common.UI.Enums;
	using Fentavex.TypicalManager.Common.UI.Events;
	using Fentavex.TypicalManager.Interface.Enum;
	using Fentavex.TypicalManager.Utils.Exceptions;
	using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
	using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;

	public abstract partial class ImportExportOldBaseController<TContainer> : ClientControllerContext, IDisposable
		where TContainer : ImportContainer
	{
		/// <summary>
		/// Set only by the DataTable overloads of ImportData; the XPBaseCollection overload leaves
		/// whatever was there before.
		/// </summary>
		private DataTable fData;

		/// <summary>
		/// Non-null only while ShowImportForm's modal dialog is open, so ShowStatusOverviewDialog,
		/// DoAfterImport and OnCancel work only when they are called from that form's events.
		/// </summary>
		private ImportExportOldForm fForm;
		private bool fDisposedValue;
		readonly TmForms fTmForm;

		public abstract bool Import();


		protected abstract string EventName();

		public abstract string CheckMainValuesTable(DataTable importedValuesTable);

		public abstract TContainer CreateImportContainer(NestedUnitOfWork isolatedUnitOfWork, bool importEmptyValues, params DataTable[] tables);

		/// <summary>
		/// Called once per main row, in table order, with the zero-based row index, inside the
		/// isolated unit of work.
		/// </summary>
		internal abstract void SetRowValue(NestedUnitOfWork isolatedUnitOfWork, DataRow row, int rowPos, TContainer container);

		private string fFileNameForExport = string.Empty;

		/// <summary>
		/// Together with IsCanceled this is the pause state: the row loop waits whenever both are
		/// false.
		/// </summary>
		protected bool IsProcessing { get; set; } = true;

		internal delegate void AfterSaveImportEventHandler();

		internal event AfterSaveImportEventHandler OnAfterImport;

        public bool EnableOkButton { get; set; } = true;

        public enum ImportType
		{
			None,
			Tag
		}

		protected bool IsCanceled { get; set; }


		protected bool AllowImportExcel { get; set; }

		protected bool AllowExportExcel { get; set; }

		protected bool AllowExportToExcelTemplate { get; set; }

		protected bool AllowImport { get; set; }

        protected bool SaveRestoreUserSettingsBaseUC { get; set; } = true;

		protected List<int> ColumnsNotToHide { get; } = new List<int>();

		protected virtual string EventLabel { get; set; }

		/// <summary>
		/// By default import is allowed but the Excel flags are off, so ImportFileFilterString
		/// returns an empty filter until a subclass sets AllowImportExcel.
		/// </summary>
		protected ImportExportOldBaseController(TmForms tmForm)
		{
			AllowImportExcel = false;
			AllowExportExcel = false;
			AllowExportToExcelTemplate = false;
			AllowImport = true;
			fTmForm = tmForm;
		}

		/// <summary>
		/// The finally block restores the cursor and closes the progress form even when a check
		/// throws or the overview dialog fails.
		/// </summary>
		private bool ImportExcelFile(string filename)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				DialogProgress.ShowForm(WaitAction.Loading);
				DataTable importedValuesTable = new Fentavex.TypicalManager.Utils.ExcelImporter().ReadData(filename, null);

				if (importedValuesTable.Columns.Count == 0)
				{
					throw new FunctionalException(Res.GetString("Error_ImportExcelSheet"), Res.GetString("Error_ImportFileHasNoColumns"));
				}

				// Any non-empty text returned by the subclass rejects the whole sheet before a
				// unit of work is created.
				string error = CheckMainValuesTable(importedValuesTable);
				if (error.IsFilled())
				{
					throw new FunctionalException(Res.GetString("Error_ImportExcelSheet"), error);
				}

				return ShowStatusOverviewDialog(importedValuesTable);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				DialogProgress.CloseForm();
			}
		}

		protected virtual bool ShowStatusOverviewDialog(DataTable mainValuesTable, params DataTable[] detailTables)
		{
			// Every exit that does not commit calls CancelIsolatedChanges, and the using block
			// then disposes the unit of work.
			using (NestedUnitOfWork uow = fIsolatedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
			{
				try
				{
					IsCanceled = false;
					IsProcessing = true;
					var container = CreateImportContainer(uow, fForm.ImportEmptyValues, mainValuesTable);

					// The progress form is closed and the cursor reset before the interactive
					// merge dialog appears, then reopened with a cancel button for the row loop.
					DialogProgress.CloseForm();

					Cursor.Current = Cursors.Default;

					if (!ShowFileToApplicationDialog(container, mainValuesTable))
					{
						BusinessServices.Data.CancelIsolatedChanges();
						return false;
					}

					DialogProgress.ShowFormWithCancel(WaitAction.Loading, CancelButtonClicked);

					int mainCount = mainValuesTable.Rows.Count;
					for (int i = 0; i < mainCount; i++)
					{
						// Polls every 20 ms. A progress status that is neither Cancel nor
						// Processing clears both flags and holds the loop here until the user
						// picks one of them.
						while (!IsCanceled && !IsProcessing)
						{ // Wait for User action
							System.Threading.Thread.Sleep(20);
						}

						if (IsCanceled)
						{
							BusinessServices.Data.CancelIsolatedChanges();
							return false;
						}
						DialogProgress.SetText($@"Importing row {i + 1} of {mainCount}");
						DataRow mainRow = mainValuesTable.Rows[i];
						SetRowValue(uow, mainRow, i, container);
					}

					// A cancel that arrives after the last row was processed ends here, discards the
					// changes and returns false without committing.
					if (IsCanceled)
					{
						BusinessServices.Data.CancelIsolatedChanges();
						return false;
					}

					DialogProgress.SetText(WaitAction.Saving);
					// From this point the save can no longer be cancelled from the dialog.
					DialogProgress.AllowCanceling(false);

					BusinessServices.Data.CommitIsolatedChanges(false);

                    // Without an EventLabel, an EventName of "Tag" gives the label "Import Tag".
                    TmClientApplication.EventsTracker.AddEvent(EventName(), "Import", EventLabel ?? "Import " + EventName());

                    return true;
				}
				catch (Exception ex)
				{
					// Exceptions from the subclass hooks land here too; the changes are discarded
					// and the message is rethrown as a FunctionalException.
					BusinessServices.Data.CancelIsolatedChanges();

					throw new FunctionalException(Res.GetString("Error_ImportExcelSheet"), ex.Message);
				}
			}
		}

		protected void CancelButtonClicked(object sender, EventArgs e)
		{
			// Events without a CancelStatusEventArgs leave the flags untouched.
			CancelStatusEventArgs cse = e as CancelStatusEventArgs;
			if (cse == null)
			{//unknow event, don't change anything
				return;
			}

			// For example, Cancel gives IsCanceled true and IsProcessing false, Processing gives
			// the reverse, and any other status sets both to false, which pauses the loop.
			IsCanceled = cse.Status == CancelStatus.Cancel;
			IsProcessing = cse.Status == CancelStatus.Processing;
		}

		/// <summary>
		/// Returns only after the modal form closes, and always returns true whatever happened
		/// inside the form.
		/// </summary>
		protected bool ImportData(DataTable data, List<GridField> gridFields, string importWindowCaption, bool allowImportEmptyValues)
		{
			fData = data;

			ShowImportForm(importWindowCaption, allowImportEmptyValues, gridFields);

			return true;
		}

		protected bool ImportData(XPBaseCollection data, List<GridField> gridFields, string importWindowCaption, bool allowImportEmptyValues, string fileNameForExport)
		{
			fFileNameForExport = fileNameForExport;

			ShowImportForm(importWindowCaption, allowImportEmptyValues, data, gridFields);

			return true;
		}

		protected bool ImportData(DataTable data, List<GridField> gridFields, string importWindowCaption, bool allowImportEmptyValues, string fileNameForExport)
		{
			fData = data;
			fFileNameForExport = fileNameForExport;

			ShowImportForm(importWindowCaption, allowImportEmptyValues, gridFields);

			return true;
		}

		protected bool IsSystemColumn(string columnName)
		{
			// Plain membership test against whatever GetSystemColumnNames returns.
			var list = GetSystemColumnNames();

			return list.Contains(columnName);
		}

		private void ShowImportForm(string importWindowCaption, bool allowImportEmptyValues, List<GridField> gridFields)
		{
			try
			{
				// The form is disposed by the using block. fForm points to it only for the
				// lifetime of the dialog.
				using (var importForm = fForm = new ImportExportOldForm(fData, gridFields, allowImportEmptyValues, fTmForm, SaveRestoreUserSettingsBaseUC))
				{
					if (!AllowImport)
					{
						fForm.DisableImport();
					}
					SetEvents(fForm);

					fForm.Text = importWindowCaption;
					fForm.ShowDialog();
				}
			}
			finally
			{
                // Cleared even if the form throws, so later callbacks cannot reach a disposed
                // form.
                fForm = null;
			}
		}

		/// <summary>
		/// Same as the DataTable overload, but the form is built from an XPO collection and fData
		/// is not used.
		/// </summary>
		private void ShowImportForm(string importWindowCaption, bool allowImportEmptyValues, XPBaseCollection xpBase, List<GridField> gridFields)
		{
			try
			{
				using (var importForm = fForm = new ImportExportOldForm(xpBase, gridFields, allowImportEmptyValues, fTmForm, SaveRestoreUserSettingsBaseUC))
				{
					if (!AllowImport)
					{
						fForm.DisableImport();
					}
					SetEvents(fForm);

					fForm.Text = importWindowCaption;
					fForm.ShowDialog();
				}
			}
			finally
			{
                fForm = null;
			}
		}

		private void SetEvents(ImportExportOldForm importForm)
		{
			importForm.OnExport += HandleExport;
			importForm.OnImport += HandleImport;
			importForm.OnCancel += OnCancel;
			importForm.OnDoCustomUnboundColumnData += ManageCustomUnBoundColumnData;
			importForm.OnDoManageRowCellSetStyleEvent += DoManageRowCellSetStyleEvent;
		}

		protected virtual void ManageCustomUnBoundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
		}

		protected virtual void DoManageRowCellSetStyleEvent(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
		}

		/// <summary>
		/// Export works only on grid data; nothing is written when the user cancels or picks a path
		/// that does not end in .xlsx or .xlsm.
		/// </summary>
		private void HandleExport(object sender, EventArgs e, BaseGridUC baseGridUC)
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				string fileExtension = GetFileExtension();

				sfd.Filter = ExportFileFilterString(fileExtension);
				sfd.DefaultExt = fileExtension;
				sfd.AddExtension = true;
				sfd.Title = "Select location to save export file";
				sfd.FileName = fFileNameForExport;

				if (sfd.ShowDialog() != DialogResult.OK)
				{
					return;
				}
	
				string filePath = sfd.FileName;
				string pathExtension = Path.HasExtension(filePath) ? Path.GetExtension(filePath).ToLower() : string.Empty;

	
				// The check is case-insensitive because of ToLower, so "Out.XLSX" passes.
				if (pathExtension != ".xlsx" && pathExtension != ".xlsm")
                {
                    return;
                }

                GridHelper.ExportToExcel(baseGridUC.GridView, filePath, AllowExportToExcelTemplate);
            }
		}

		private string GetFileExtension()
		{			
			// For example, a template file "Report.XLSM" with AllowExportToExcelTemplate true
			// gives ".xlsm". A template without an extension, or the flag off, gives ".xlsx".
			string fileName = BusinessServices.CompanyStandard.ActiveCompany.ReportExcelTemplateFile;
			
			string fileExtension = Path.HasExtension(fileName) ? Path.GetExtension(fileName).ToLower() : string.Empty;

			if (fileExtension.IsFilled() && AllowExportToExcelTemplate)
			{
				return fileExtension;
			}

			return ".xlsx";
		}

		private bool HandleImport()
		{
			// The form's import button is disabled when AllowImport is false, so this guard covers
			// any other caller.
			if (!AllowImport)
			{
				throw new FunctionalException(@"Import is disabled", (string)null);
			}

			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = ImportFileFilterString();

				if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return false;
				}

				string filePath = ofd.FileName;
				string pathExtension = Path.HasExtension(filePath) ? Path.GetExtension(filePath).ToLower() : string.Empty;
				if (pathExtension != ".xlsx" && pathExtension != ".xlsm")
				{
					return false;
				}
				
				// On failure the result is IsCanceled: a rejected merge dialog returns false,
				// because ShowStatusOverviewDialog reset the flag, while a cancel during the row
				// loop returns true. Neither case closes the form.
				if (!ImportExcelFile(filePath))
				{
					return IsCanceled;
				}

				DoAfterImport();

				return true;
			}
		}

		private string ImportFileFilterString()
		{
			if (!AllowImportExcel)
			{
				return string.Empty;
			}

            return @"All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
		}

		private string ExportFileFilterString(string extension)
		{
            // An unknown template extension such as ".xls" falls to the default filter, and
            // HandleExport then refuses to write a path with that extension.
            switch (extension)
            {
                case @".xlsx":
                    return @"Excel (*.xlsx)|*.xlsx;";
                case @".xlsm":
                    return @"Excel with macro's (*.xlsm)|*.xlsm";
                default:
                    return @"All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm"; 
            }
		}

		/// <summary>
		/// Handlers run before the form closes, so they can still use the form and the data.
		/// </summary>
		private void DoAfterImport()
		{
			OnAfterImport?.Invoke();

			fForm.Close();
		}

		private void OnCancel(object sender, EventArgs e)
		{
			fForm.Close();
		}

		/// <summary>
		/// DataColumnCollection.IndexOf matches the column name, not its caption, and returns -1
		/// when no column matches.
		/// </summary>
		protected int GetColumnPositionInDataTable(DataTable table, string columnCaption)
		{
			return table.Columns.IndexOf(columnCaption);
		}

		protected int GetColumnPositionInDataRow(DataRow row, string columnCaption)
		{
			return GetColumnPositionInDataTable(row.Table, columnCaption);
		}

		/// <summary>
		/// A missing column and a DBNull cell both return an empty string, so callers cannot tell
		/// them apart.
		/// </summary>
		protected string GetCelValueDataRow(DataRow row, string celCaption)
		{
			int columnPosition = row.Table.Columns.IndexOf(celCaption);
			return columnPosition == -1 ? string.Empty : row[columnPosition].ToString();
		}

		/// <summary>
		/// Returns false when the user does not confirm, and ShowStatusOverviewDialog then discards
		/// the isolated changes.
		/// </summary>
		private bool ShowFileToApplicationDialog(ImportContainer container, DataTable importValues)
		{
            ImportMergePresentationController ctrl = new ImportMergePresentationController();
            ctrl.SetContext(fTmForm, container, importValues);
            return ctrl.ShowExcelToApplicationDialog(EnableOkButton);
		}

		#region IDisposable Members

		/// <summary>
		/// Only drops the data and form references without disposing the form; repeated calls do
		/// nothing because of fDisposedValue.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (fDisposedValue)
			{
				return;
			}

			fData = null;
			fForm = null;

			fDisposedValue = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
