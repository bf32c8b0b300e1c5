/*
 * Builds the column layouts for the module property grids of the electrical, logical, SCADA and
 * document views. All four interface methods share one private builder and differ only in the
 * localized text of the name column header. Each call returns a new list of new GridField objects,
 * so a caller may change its columns without affecting other callers. The readOnly argument
 * reaches only the function and I/O link columns. Every other column is built read-only whatever
 * the caller passes.
 */
using Fentavex.TypicalManager.Common.UI;
using DevExpress.Data;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Lang = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{    
    internal class ModulePropertiesDisplayFieldsBuilder : IModulePropertiesDisplayFieldsBuilder
    {
        /// <summary>
        /// Field names of the three unbound I/O columns built below. They are internal constants so
        /// other code in the assembly can refer to these columns by the same names.
        /// </summary>
        internal const string UNBOUND_COLUMN_IO_LINK = "IoLinkColumn";
        internal const string UNBOUND_COLUMN_IO_SYMBOLIC = "IoSymbolicColumn";
        internal const string UNBOUND_COLUMN_IO_FUNCTION = "IoFunctionColumn";

        public ModulePropertiesDisplayFieldsBuilder()
        {
            
        }
        /// <summary>
        /// nameHeader becomes the header of the Name column, and that is the only part that changes
        /// between views. Only Function and the I/O link hyperlink column take readOnly. Name,
        /// Description, the symbolic and function I/O columns, Group, SubGroup and SequenceNumber
        /// are always passed true. SequenceNumber is the only column given an ascending sort order,
        /// so rows come out in sequence order.
        /// </summary>
        private List<GridField> GetModuleDetailDisplayFields(string nameHeader, bool readOnly)
        {
            return new List<GridField>()
            {
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IModuleBase.Name), nameHeader, true),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IModuleBase.Description), Lang.GetString("Gridheader_Description"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.MultiLine),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IModuleBase.Function), Lang.GetString("Gridheader_ModuleFunction"), readOnly),
                new GridField(typeof(UnboundColumnType), UNBOUND_COLUMN_IO_LINK, Lang.GetString("GridheaderIoLinkModule"), readOnly, ColumnSortOrder.None, GridFieldDisplayFieldType.Hyperlink),
                new GridField(typeof(UnboundColumnType), UNBOUND_COLUMN_IO_SYMBOLIC, Lang.GetString("GridheaderIoLinkSymbolic"), true),
                new GridField(typeof(UnboundColumnType), UNBOUND_COLUMN_IO_FUNCTION, Lang.GetString("GridheaderIoLinkFunction"), true),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IModuleBase.Group), Lang.GetString("Gridheader_Group"), true),
                new GridField(typeof(string), nameof(Interface.BusinessLayer.BusinessObject.IModuleBase.SubGroup), Lang.GetString("Gridheader_SubGroup"), true),
                new GridField(typeof(int), nameof(Interface.BusinessLayer.BusinessObject.IModuleBase.SequenceNumber), Lang.GetString("Gridheader_SequenceNumber"), true, ColumnSortOrder.Ascending, false)
            };
        }
        /// <summary>
        /// The electrical, logical, SCADA and document methods below differ only in the resource
        /// key of the name header. For example, GetDisplayFieldsScada(false) returns nine columns
        /// with the Name header from "Gridheader_Scada", and with Function and the I/O link column
        /// editable.
        /// </summary>
        List<GridField> IModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsElectrical(bool readOnly)
        {
            return this.GetModuleDetailDisplayFields(Lang.GetString("Gridheader_Electrical"), readOnly);
        }

        List<GridField> IModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsLogical(bool readOnly)
        {
            return this.GetModuleDetailDisplayFields(Lang.GetString("Gridheader_Logical"), readOnly);
        }

        List<GridField> IModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsScada(bool readOnly)
        {
            return this.GetModuleDetailDisplayFields(Lang.GetString("Gridheader_Scada"), readOnly);
        }

        List<GridField> IModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsDocument(bool readOnly)
        {
            return this.GetModuleDetailDisplayFields(Lang.GetString("Gridheader_Document"), readOnly);
        }
    }
}
