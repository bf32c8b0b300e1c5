/*
 * Provides the Name and Description columns for the document location lookup grid, as a new list
 * on each call.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    public class DocumentLocationLookUpDisplayFieldsBuilder : IDocumentLocationLookUpDisplayFieldsBuilder
    {       
        List<GridField> IDocumentLocationLookUpDisplayFieldsBuilder.GetDocumentLocationLookUpDisplayFields()
        {
            List<GridField> locationGridFields = new List<GridField>();
            // Property names come from nameof on ILocationFormatLevelDocument, so renaming those
            // properties breaks the build instead of the binding. Both columns pass only type,
            // name and caption, leaving the rest to GridField defaults.
            locationGridFields.Add(new GridField(typeof(string), nameof(ILocationFormatLevelDocument.Name), LanguageManager.GetString("Gridheader_Name")));
            locationGridFields.Add(new GridField(typeof(string), nameof(ILocationFormatLevelDocument.Description), LanguageManager.GetString("Gridheader_Description")));
            return locationGridFields;
        }
    }
}
