/*
 * Builds dashboard grid columns for two views that share one private builder. The definition
 * (library) view is editable and adds an Enabled column, while the project view is read-only. Only
 * Name and Description follow the readOnly argument; UserName and DateModified are always
 * read-only.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    sealed class DashboardDisplayFieldsBuilder : IDashboardDisplayFieldsBuilder
    {
        List<GridField> IDashboardDisplayFieldsBuilder.GetDashboardDefinitionDisplayFields()
        {
            return GetDisplayFields(readOnly: false, isLibraryView: true);        
        }

        List<GridField> IDashboardDisplayFieldsBuilder.GetProjectDashboardDisplayFields()
        {
            return GetDisplayFields(readOnly: true, isLibraryView: false);
        }

        private static List<GridField> GetDisplayFields(bool readOnly, bool isLibraryView)
        {            
            // IgnoreProjectView is always hidden and editable only in the library view, since its
            // read-only flag is !isLibraryView. DateModified is shown as a localized date and
            // time.
            var fields = new List<GridField> {
                new GridField(typeof(string), "Name", LanguageManager.GetString("Gridheader_Name"), readOnly, ColumnSortOrder.Ascending, showEditorHelpText: false),
                new GridField(typeof(string), "Description", LanguageManager.GetString("Gridheader_Description"), readOnly),
                new GridField(typeof(string), "UserName", LanguageManager.GetString("Gridheader_UserUserName"), true),
                new GridField(typeof(DateTime), "DateModified", LanguageManager.GetString("Gridheader_DateModified"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.LocalizedDateTime),
                new GridField(typeof(bool), "IgnoreProjectView", LanguageManager.GetString("GridHeader_IgnoreProjectView"), !isLibraryView) { Visible = false }
            };

            // Enabled goes last and only in the library view, so the definition grid has six
            // columns and the project grid five.
            if (isLibraryView) {
                fields.Add(new GridField(typeof(bool), "Enabled", LanguageManager.GetString("Gridheader_Enable"), readOnly: false));
            }

            return fields;
        }
    }
}
