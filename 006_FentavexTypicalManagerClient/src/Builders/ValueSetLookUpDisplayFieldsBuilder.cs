/*
 * Supplies the Name, Description and KeyNames columns used when a value set is looked up. Each
 * column reads its IValueSet property, and sorting is disabled on the whole list.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    public class ValueSetLookUpDisplayFieldsBuilder : IValueSetLookUpDisplayFieldsBuilder
    {
        List<GridField> IValueSetLookUpDisplayFieldsBuilder.GetValueSetLookUpDisplayFields()
        {
            var list = new List<GridField>();

            list.Add(new GridField(typeof(string), (IValueSet i) => i.Name, Resources.Gridheader_Name));
            list.Add(new GridField(typeof(string), (IValueSet i) => i.Description, Resources.Gridheader_Description));
            list.Add(new GridField(typeof(string), (IValueSet i) => i.KeyNames, Resources.Gridheader_ValueSetKeyNames));

            // DisableSorting runs after all three fields are in the list, so every column is
            // affected. A field added after this call would not be.
            list.DisableSorting();

            return list;
        }
    }
}
