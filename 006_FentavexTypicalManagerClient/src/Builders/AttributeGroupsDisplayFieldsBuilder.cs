using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using DevExpress.Data;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Builders
{
    public class AttributeGroupsDisplayFieldsBuilder : IAttributeGroupsDisplayFieldsBuilder
    {
       
      /// <summary>
      /// Returns a single editable Name column sorted ascending. Its caption is translated on every
      /// call.
      /// </summary>
      public List<GridField> GetDisplayFieldsAttributeGroups()
      {
         return new List<GridField>
                {
                    new GridField(typeof(string), "Name", LanguageManager.Translate("Gridheader_AttributeGroup"),  false, ColumnSortOrder.Ascending)
                };
      }
    }
}
