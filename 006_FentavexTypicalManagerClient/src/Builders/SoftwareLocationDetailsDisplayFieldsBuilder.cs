/*
 * Builds the grid column definitions for two software location views: the location levels and the
 * software templates library. Both methods are explicit interface implementations, so they can
 * only be called through ISoftwareLocationDetailsDisplayFieldsBuilder.
 */
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Builders
{
    public sealed class SoftwareLocationDetailsDisplayFieldsBuilder : ISoftwareLocationDetailsDisplayFieldsBuilder
    {
        List<GridField> ISoftwareLocationDetailsDisplayFieldsBuilder.GetDisplayFieldsLocationLevels()
        {
            // A picture column with an unbound Image field comes first, followed by a Name column
            // that uses the three-argument GridField constructor and so keeps its remaining
            // settings at their defaults.
            return new List<GridField>() {

                new GridField(
                    typeof(UnboundColumnType),
                    "Image",
                    Methods.GetLanguageText("Gridheader_LocationLevel"),
                    true,
                    ColumnSortOrder.None,
                    GridFieldDisplayFieldType.PictureEdit,
                    true),
                new GridField(
                    typeof(string),
                    "Name",
                    Methods.GetLanguageText("Gridheader_Name")
                )
            };
        }

        List<GridField> ISoftwareLocationDetailsDisplayFieldsBuilder.GetDisplayFieldsSoftwareTemplatesLibrary()
        {
            // All four columns are plain strings. Only Name is given a sort order, ascending, so
            // templates are listed alphabetically by name.
            return new List<GridField>()
            {
                new GridField(typeof(string), "Name", Methods.GetLanguageText("Gridheader_Name"), true, ColumnSortOrder.Ascending, true, false),
                new GridField(typeof(string), "Description", Methods.GetLanguageText("Gridheader_Description")),
                new GridField(typeof(string), "Group", Methods.GetLanguageText("Gridheader_Group")),
                new GridField(typeof(string), "SubGroup", Methods.GetLanguageText("Gridheader_SubGroup"))
            };
        }
    }
}
