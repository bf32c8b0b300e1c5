/*
 * Shows the outcome of a user import in a grid, with one row per UserImportDto giving its
 * username, its number of settings and the number imported. OK only closes the dialog with
 * DialogResult.OK.
 */
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public partial class ImportUserResultForm : BaseOKCancelForm
    {
        public ImportUserResultForm(List<UserImportDto> users)
        {
            InitializeComponent();

            // Only the Username column is best-fitted to its content; ColumnAutoWidth, set after
            // the grid is built, stretches the columns to the grid's width.
            var gridFields = new List<GridField>
            {
                new GridField(typeof(string), "Username", "Username", true, true) { BestFit = true },
                new GridField(typeof(int), "SettingCount", Strings.UserSetting_Count, true, true) { BestFit = false },
                new GridField(typeof(int), "ImportedSettingCount", Strings.Imported_UserSettings, true, true) { BestFit = false }
            };
            baseGridUC1.GridController.BuildGrid(baseGridUC1.GridView, users, gridFields);
            baseGridUC1.GridView.OptionsView.ColumnAutoWidth = true;
        }
        protected override void ButtonOKClick()
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
