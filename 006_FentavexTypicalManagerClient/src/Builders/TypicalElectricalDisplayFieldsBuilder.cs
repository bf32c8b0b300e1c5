/*
 * Builds the grid columns for electrical typicals. The class inherits the base interface methods,
 * so the relation name it receives is "TemplateTypeElectrical", or "TemplateTypeElectrical!" on
 * the XPCollection path. It builds one fixed column set. Only the NewTemplate flag column and the
 * template type lookup follow readOnly.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using A = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    class TypicalElectricalDisplayFieldsBuilder : TypicalDisplayFieldsBuilder<ITemplateTypeElectrical>, ITypicalElectricalDisplayFieldsBuilder
    {
        /// <summary>
        /// Produces "TemplateTypeElectrical", which the base passes back in as
        /// templateTypeRelationName.
        /// </summary>
        protected override string TemplateTypeRelationName => nameof(ISelectionTypicalElectrical.TemplateTypeElectrical);
        
        protected override List<GridField> GetDisplayFields(bool readOnly, string templateTypeRelationName, IEnumerable<ITemplateTypeElectrical> templateTypes)
        {
            var gridfields = new List<GridField>();


            gridfields.Add(new GridField(typeof(string), $"{nameof(ISelectionTypicalElectrical.TypicalElectrical)}.Name", A.Gridheader_ElectricalTypicalName, true, lookupParseOrder: true));
            // Three-level path from the selection through the typical to its plugin module
            // setting's Name, shown under the typical manufacturer header and handled manually.
            gridfields.Add(new GridField(typeof(string), $"{nameof(ISelectionTypicalElectrical.TypicalElectrical)}.PluginModuleSetting.{nameof(IPluginModuleSetting.Name)}",
                    A.Gridheader_TypicalManufacturer, true, lookupParseOrder: true, handleRelationManually: true));
            gridfields.Add(new GridField(typeof(string), $"{nameof(ISelectionTypicalElectrical.TypicalElectrical)}.Group", A.Gridheader_Group, true, lookupParseOrder: true));
            gridfields.Add(new GridField(typeof(string), $"{nameof(ISelectionTypicalElectrical.TypicalElectrical)}.SubGroup", A.Gridheader_SubGroup, true, lookupParseOrder: true));
            gridfields.Add(new GridField(typeof(bool), nameof(ISelectionTypicalElectrical.NewTemplate), A.Gridheader_NewTemplate, readOnly, handleRelationManually: true));
            gridfields.Add(new GridField(typeof(int), nameof(ISelectionTypicalElectrical.SequenceNumber), A.Gridheader_SequenceNumber));

            // Added last and bound to the received relation name, so the "!" form reaches this
            // column. It lists the given template types wrapped in an EntityCollection and shows
            // each one's "Name".
            gridfields.Add(new GridField(typeof(string), templateTypeRelationName, A.Gridheader_TemplateType, readOnly, displayFieldType: GridFieldDisplayFieldType.Lookup)
                {
                    Lookup = new GridFieldLookupData(new EntityCollection<ITemplateTypeElectrical>(templateTypes), null, "Name", new List<string> { "Name" }, true)
                });

            return gridfields;
        }
    }
}
