/*
 * Sets up the database and profile grid and supplies the editor for its profile column. Configure
 * binds the list and builds two columns. During cell editing, GetEdit finds the row's database and
 * returns a combo box of that database's profile names. These combo boxes are kept in a dictionary
 * owned by the caller and keyed by row handle.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;

namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    /// <summary>
    /// A grid of databases with the profile a user gets in each; the profile cell offers that database's profiles.
    /// </summary>
    internal static class ProfileRepositoryHelper
    {
        /// <summary>
        /// The profile column's field name, used both as its caption key and to recognise the
        /// column in GetEdit.
        /// </summary>
        private const string ProfileField = nameof(DatabaseProfileDto.ProfileName);

        public static void Configure(GridController gridController, GridView gridView, List<DatabaseProfileDto> databases)
        {
            gridController.BuildGrid(gridView, databases, new List<GridField>
            {
                new GridField(typeof(string), nameof(DatabaseProfileDto.DatabaseName), Localizer.GetString("Gridheader_Name"), true),
                new GridField(typeof(string), ProfileField, Localizer.GetString(ProfileField))
            });
        }

        public static void GetEdit(Dictionary<int, RepositoryItem> cachedProfiles, GridController gridController, GridView gridView, CustomRowCellEditEventArgs e)
        {
            // If the view is null or the row is not a DatabaseProfileDto, the cell's editor is
            // left unchanged.
            if (gridView?.GetRow(e.RowHandle) is DatabaseProfileDto row)
                GetEdit(cachedProfiles, gridController, gridView, row.DatabaseName, e);
        }

        /// <summary>
        /// The profile cell's editor lists the database's profiles; it is made once per row.
        /// </summary>
        public static void GetEdit(Dictionary<int, RepositoryItem> cachedProfiles, GridController gridController, GridView gridView, string databaseName, CustomRowCellEditEventArgs e)
        {
            // Every other column keeps its default editor.
            if (e.Column?.FieldName != ProfileField)
                return;
            // Profiles are read through UserProfileFactory only on the first request for a row
            // handle. Clearing the dictionary makes the next request read them again.
            if (!cachedProfiles.TryGetValue(e.RowHandle, out var editor))
            {
                var comboBox = new RepositoryItemComboBox();
                // The items are profile names as strings, so the cell's value is a name.
                comboBox.Items.AddRange(UserProfileFactory.GetRolesOfDatabase(databaseName).Select(p => (object)p.Name).ToArray());
                cachedProfiles[e.RowHandle] = editor = comboBox;
            }
            e.RepositoryItem = editor;
        }
    }
}
