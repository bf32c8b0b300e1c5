/*
 * Defines the six read-only columns of the typical variable attribute status grid. Module,
 * typical, status and match-attribute are unbound External columns. Only Name and Default are
 * bound by property name. The isTemplate flag only switches the first header between template name
 * and module name.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class TypicalVariableAttributesStatusDisplayFieldBuilder : ITypicalVariableAttributesStatusDisplayFieldBuilder
    {
        List<GridField> ITypicalVariableAttributesStatusDisplayFieldBuilder.GetDisplayFieldsTypicalVariablesAttributeStatus(bool isTemplate)
        {
            var fields = new List<GridField>()
            {
                new GridField(typeof(string), "ModuleName", isTemplate ? Resources.Gridheader_TemplateName : Resources.GridHeader_ModuleName, true, displayFieldType:GridFieldDisplayFieldType.External, unbound:true),
                new GridField(typeof(string), "TypicalName", Resources.GridHeaderTypicalName, true, displayFieldType:GridFieldDisplayFieldType.External, unbound:true),
                new GridField(typeof(string), "Name", Resources.Gridheader_TypicalVariable, true),
                new GridField(typeof(string), "Status", Resources.Gridheader_TypicalVariableAttributeStatus, true, displayFieldType:GridFieldDisplayFieldType.External, unbound:true),
                new GridField(typeof(string), "MatchAttribute", Resources.Gridheader_Attribute, true, displayFieldType:GridFieldDisplayFieldType.External, unbound:true),
                new GridField(typeof(string), "Default", Resources.Gridheader_TypicalVariableValue, true),
            };

            return fields;
        }
    }
}
