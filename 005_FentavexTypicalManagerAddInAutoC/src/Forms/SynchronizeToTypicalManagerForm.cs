/*
 * Reviews imported values in a grid before they are written back. Callers construct the form,
 * attach the three event handlers, then call InitializeView. That call adds the hidden flag
 * columns, counts statuses into the summary, binds the grid, and applies the saved filter and
 * hide-empty choice from OnLoadUserSettings. ShowColumns recomputes visibility whenever the
 * checkbox changes. Only an OK close hands the current filter and checkbox state to
 * OnSaveUserSettings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.Service;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms
{
    /// <summary>
    /// The validation overview before variable values go back to the main database: the values read from the
    /// drawings with a status per cell (coloured by the caller), a count per status, the user's filter, OK and Cancel.
    /// </summary>
    public class SynchronizeToTypicalManagerForm : BaseTMForm
    {
        private readonly DataTable fTable;
        /// <summary>
        /// Passed with the table to the status counter. The form itself never indexes it.
        /// </summary>
        private readonly StatusObject[,] fStatusObjects;
        private readonly GridControl fGridControl = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView fGridView = new GridView();
        private readonly CheckEdit fHideEmptyValues = new CheckEdit { Text = "Hide empty values", Dock = DockStyle.Left };
        private readonly LabelControl fSummary = new LabelControl { Dock = DockStyle.Fill };

        public event UserSettingEventHandler OnLoadUserSettings;
        public event UserSettingEventHandler OnSaveUserSettings;
        public event RowCellStyleEventHandler OnSetCellStatusColors;

        public SynchronizeToTypicalManagerForm(DataTable table, StatusObject[,] statusObjects)
        {
            fTable = table;
            fStatusObjects = statusObjects;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            // Docking starts from the last control added: Cancel sits rightmost, then OK, then the
            // checkbox. fSummary, added first, fills what remains.
            buttons.Controls.AddRange(new Control[] { fSummary, fHideEmptyValues, ok, cancel });
            fGridControl.MainView = fGridView;
            clientPanel.Controls.Add(fGridControl);
            // The button panel is added last and docks first at the bottom, so the grid fills the
            // space above it.
            clientPanel.Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // Forwards the grid's own sender and args, so the caller decides each cell's colours.
            fGridView.RowCellStyle += (sender, e) => OnSetCellStatusColors?.Invoke(sender, e);
            fHideEmptyValues.CheckedChanged += (sender, e) => ShowColumns();
            FormClosing += (sender, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    OnSaveUserSettings?.Invoke(this, new UserSettingEventArgs { FilterString = fGridView.ActiveFilterString, HideEmptyValuesChecked = fHideEmptyValues.Checked });
            };
        }

        /// <summary>
        /// The flag columns that mark rows holding new, changed, wrong or unknown cells; they are not shown.
        /// </summary>
        public List<string> SystemColumns { get; } = new List<string> { SynchronizationHelper.HAS_NEW_CELL, SynchronizationHelper.HAS_CHANGED_CELL, SynchronizationHelper.HAS_WRONG_CELL, SynchronizationHelper.HAS_UNKNOWN_CELL };

        public void InitializeView()
        {
            // Adds only missing flag columns, typed bool, so a repeated call does not throw on
            // duplicate names.
            SystemColumns.Where(c => !fTable.Columns.Contains(c)).ToList().ForEach(c => fTable.Columns.Add(c, typeof(bool)));
            // One "status: count" pair per status, joined by "; ".
            fSummary.Text = string.Join("; ", new[] { Status.OK, Status.ChangedValue, Status.WrongValue, Status.Unknown }
                                                  .Select(s => $"{s}: {SynchronizationStatusHelper.CountStatusValues(fTable, fStatusObjects, s)}"));
            fGridControl.DataSource = fTable;
            // Must follow the DataSource assignment so every table column, flag columns included,
            // has a grid column for ShowColumns to find.
            fGridView.PopulateColumns();
            var settings = new UserSettingEventArgs();
            OnLoadUserSettings?.Invoke(this, settings);
            // Applied after the grid columns exist. Without a handler, the args' own values are
            // used.
            fGridView.ActiveFilterString = settings.FilterString;
            fHideEmptyValues.Checked = settings.HideEmptyValuesChecked;
            ShowColumns();
        }

        private void ShowColumns()
        {
            foreach (DataColumn column in fTable.Columns)
            {
                // A column counts as empty only if every row holds null, DBNull or empty text. A
                // table with no rows makes every column empty.
                var empty = fTable.Rows.Cast<DataRow>().All(r => string.IsNullOrEmpty(r[column].ToString()));
                // Flag columns stay hidden whatever the checkbox says. Other columns hide only
                // when the box is checked and they are empty.
                fGridView.Columns[column.ColumnName].Visible = !SystemColumns.Contains(column.ColumnName) && !(fHideEmptyValues.Checked && empty);
            }
        }
    }
}
