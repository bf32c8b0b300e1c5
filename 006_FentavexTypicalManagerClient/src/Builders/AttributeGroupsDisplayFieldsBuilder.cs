/*
 * Supplies the single column for the attribute group grid: an editable Name column sorted
 * ascending, with a resource-string caption. A new list is returned on every call.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using DevExpress.Data;
using Fentavex.TypicalManager.Common.UI;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    public class AttributeGroupsDisplayFieldsBuilder : IAttributeGroupsDisplayFieldsBuilder
    {
       
      public List<GridField> GetDisplayFieldsAttributeGroups()
      {
         return new List<GridField>
                {
                    new GridField(typeof(string), "Name", LanguageManager.GetString("Gridheader_AttributeGroup"),  false, ColumnSortOrder.Ascending)
                };
      }
    }
}
