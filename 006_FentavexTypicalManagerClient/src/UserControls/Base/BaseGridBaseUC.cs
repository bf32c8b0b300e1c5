/*
 * Validates the focused row of a DevExpress grid view column by column. When the row fails, it
 * reports the errors and reopens editing on a failing column. When the row passes, it saves
 * everything and hides the new-item row. ValidateView builds the row arguments, ValidateRows
 * gathers per-column errors through ValidateColumn, and ValidateRowArgs acts on the outcome. The
 * fValidatingRow flag is shared with HandleInvalidRowException, so grid exceptions raised during a
 * validation pass are dropped rather than reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Client.Exceptions;
using ValidateRowEventArgs = DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
	public abstract class BaseGridBaseUC : EditableBaseUC
	{
		protected BaseGridBaseUC() { }
		protected BaseGridBaseUC(Position position) : base(position) { }
		#region VARIABLES
		/// <summary>
		/// Set only for the duration of ValidateRowArgs, so nested calls made while the dialog,
		/// focus changes or save run return at once.
		/// </summary>
		private bool fValidatingRow;
		public bool EditMode { get; protected set; }
		#endregion
		#region properties
		protected int CurrentRowHandle { get; set; }
		#endregion
		#region Events
		public event CustomUnboundColumnValidate OnCustomUnboundColumnValidate;
		#endregion
		#region Validate
		protected bool ValidateView(GridView view)
		{
			return ValidateView(view, true);
		}
		protected bool ValidateView(GridView view, bool lostFocus)
		{
			ValidateRowEventArgs e = new ValidateRowEventArgs(view.FocusedRowHandle, view.GetRow(view.FocusedRowHandle));
			return ValidateView(view, e, lostFocus);
		}
		protected bool ValidateView(GridView view, ValidateRowEventArgs e, bool lostFocus)
		{
			// Only the first failing column, in Columns order, is passed on. When none fail it is
			// null, and GetFirstEditableColumn then falls back to the first editable visible
			// column.
			GridColumn column = ValidateRows(view, e).FirstOrDefault();
			ValidateRowArgs(view, e, lostFocus, column);
			return e.Valid;
		}
		protected List<GridColumn> ValidateRows(GridView view, ValidateRowEventArgs e)
		{
			// Old marks are cleared first, so a column fixed since the last pass loses its error.
			// Valid ends up true only if no column produced text.
			view.ClearColumnErrors();
			List<GridColumn> list = new List<GridColumn>();
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < view.Columns.Count; i++)
			{
				GridColumn column = view.Columns[i];
				// Read-only columns are never checked.
				if (column.OptionsColumn.ReadOnly == false)
				{
					ErrorInfo errorInfo = ValidateColumn(view, column, e.Row);
					if (!String.IsNullOrEmpty(errorInfo.ErrorText))
					{
						view.SetColumnError(column, errorInfo.ErrorText, ErrorType.Critical);
						stringBuilder.AppendLine(String.Format("{0} - {1}", column, errorInfo.ErrorText));
						list.Add(column);
					}
				}
			}
			e.ErrorText = stringBuilder.ToString();
			e.Valid = String.IsNullOrEmpty(e.ErrorText);
			return list;
		}
		protected ErrorInfo ValidateColumn(GridView view, GridColumn column, object rowObject)
		{
			ErrorInfo info = new ErrorInfo();
			// Bound columns take the error the view currently holds for them. Unbound ones ask the
			// event subscriber, or, with no subscriber, the row object if it implements
			// IDXDataErrorInfo.
			if (column.UnboundType == UnboundColumnType.Bound)
				info.ErrorText = view.GetColumnError(column);
			else if (OnCustomUnboundColumnValidate != null)
			{
				Fentavex.TypicalManager.Common.UI.Events.ValidateRowEventArgs validateRowEventArgs = new Fentavex.TypicalManager.Common.UI.Events.ValidateRowEventArgs(rowObject, column.FieldName);
				OnCustomUnboundColumnValidate(this, validateRowEventArgs);
				info = validateRowEventArgs.ErrorInfo;
			}
			else
			{
				IDXDataErrorInfo errors = rowObject as IDXDataErrorInfo;
				if (errors != null)
					errors.GetPropertyError(column.FieldName, info);
			}
			return info;
		}
		#endregion
		#region Validate Rows
		protected void ValidateRowArgs(GridView view, ValidateRowEventArgs e, bool lostRowFocus, GridColumn column)
		{
			if (fValidatingRow) return;
			try
			{
				fValidatingRow = true;
				// A null e skips the error branch and goes straight to saving when focus was lost.
				if (e != null && !e.Valid)
				{
					// The dialog appears only when row focus is lost, but the editor is reopened
					// on the error column either way.
					if (lostRowFocus)
						FormDialog.ShowErrorDialog(e.ErrorText);
					SetFirstErrorColumnInEditMode(view, e.RowHandle, column);
					return;
				}
				if (lostRowFocus)
					Save(view);
			}
			finally
			{
				fValidatingRow = false;
			}
		}
		protected virtual void HandleInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			// NoAction suppresses the grid's own handling. Outside a validation pass, the
			// exception is handed to TmExceptionHandler later through BeginInvoke.
			e.ExceptionMode = ExceptionMode.NoAction;
			if (fValidatingRow) return;
			BaseUC.BeginInvoke(this, new Action(() => TmExceptionHandler.ManageException(e.Exception)));
		}
		#endregion
		#region Save
		private void SetFirstErrorColumnInEditMode(GridView view, int rowHandle, GridColumn column)
		{
			view.Focus();
			EditMode = true;
			// Records the row left in edit mode.
			CurrentRowHandle = rowHandle;
			view.SelectRow(rowHandle);
			view.FocusedColumn = GetFirstEditableColumn(view, column);
			view.ShowEditor();
		}
		protected GridColumn GetFirstEditableColumn(GridView view, GridColumn column)
		{
			// A given column is returned only if it is visible and editable. Otherwise the
			// fallback is the first visible column when it is editable, else null.
			foreach (GridColumn col in view.VisibleColumns)
				if (col.OptionsColumn.ReadOnly == false)
				{
					if (column == null || col == column)
						return col;
				}
			if (view.VisibleColumns.Count == 0)
				return null;
			else
				return view.VisibleColumns[0].OptionsColumn.ReadOnly == false ? view.VisibleColumns[0] : null;
		}
		protected void Save(GridView view)
		{
			// After the save, the new-item row is hidden and the focused row reselected.
			DoSaveAll();
			SetNewRowDisplay(false, view);
		}
		protected void SetNewRowDisplay(bool displayNewRow, GridView view)
		{
			// True places the new-item row at the top.
			if (displayNewRow)
				view.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
			else
			{
				view.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
				view.SelectRow(view.FocusedRowHandle);
			}
		}
		#endregion
	}
}
