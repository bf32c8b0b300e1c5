/*
 * Defines the two columns of the collection validation grid: a read-only Name and an editable
 * Function. Captions are read from the resource strings on each call, and the method is reachable
 * only through ICollectionValidateDisplayFieldsBuilder.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    public sealed class CollectionValidateDisplayFieldsBuilder : ICollectionValidateDisplayFieldsBuilder
    {
        List<GridField> ICollectionValidateDisplayFieldsBuilder.GetCollectionValidateDisplayFields()
        {
            return new List<GridField>
                   {
                       new GridField(typeof(string), "Name", LanguageManager.GetString("Gridheader_Name"), true),
                       new GridField(typeof(string), "Function", LanguageManager.GetString("Gridheader_Function"), false)
                   };
        }
    }
}
