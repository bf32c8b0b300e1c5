/*
 * Supplies grid columns for module libraries and electrical modules. The abstract base holds the
 * four library columns, and the document and electrical builders differ there only in the header
 * they pass for the name column. The electrical builder also provides its own seven-column module
 * list. Field names come from nameof on IModuleBase, with dotted paths for nested values.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System.Collections.Generic;

    using DevExpress.Data;

    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Client.Controllers.Modules;

    internal class ModuleDocumentDisplayFieldsBuilder : ModuleDisplayFieldsBuilder, IModuleDocumentDisplayFieldsBuilder
    {
        /// <summary>
        /// Explicit implementation of the shared interface member, so callers reach the protected
        /// base helper only through the interface.
        /// </summary>
        List<GridField> IModuleDisplayFieldsBuilder.GetLibraryDisplayFieldsModules()
        {
            return GetLibraryDisplayFieldsModules(Resources.Gridheader_Document);
        }
    }

    internal class ModuleElectricalDisplayFieldsBuilder : ModuleDisplayFieldsBuilder, IModuleElectricalDisplayFieldsBuilder
    {
        List<GridField> IModuleDisplayFieldsBuilder.GetLibraryDisplayFieldsModules()
        {
            return GetLibraryDisplayFieldsModules(Resources.Gridheader_Electrical);
        }

        /// <summary>
        /// Seven columns. Name uses the electrical header and an ascending sort, ValueSet.Name
        /// reads through to the module's value set as lookup text, and the last column is unbound.
        /// </summary>
        List<GridField> IModuleElectricalDisplayFieldsBuilder.GetDisplayFieldsModules()
        {
            var result = new List<GridField>();
            result.Add(new GridField(typeof(string), nameof(IModuleBase.Name),
                    Resources.Gridheader_Electrical, false, ColumnSortOrder.Ascending, true, false));
            result.Add(new GridField(typeof(string), nameof(IModuleBase.Group),
                    Resources.Gridheader_Group, false));
            result.Add(new GridField(typeof(string), nameof(IModuleBase.SubGroup),
                    Resources.Gridheader_SubGroup, false));
            result.Add(new GridField(typeof(bool), nameof(IModuleBase.Enabled),
                    Resources.Gridheader_Enable, false));
            result.Add(new GridField(typeof(bool), nameof(IModuleBase.DerivedFromTypical),
                   Resources.GridHeaderDerived, true));
            result.Add(new GridField(typeof(string), nameof(IModuleBase.ValueSet) + ".Name",
                    Resources.Gridheader_ValueSet, false, lookupType: GridFieldDisplayFieldType.LookUpText));
            // Read-only unbound column whose field name is not an IModuleBase property.
            result.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse",
                    Resources.Gridheader_InUse, readOnly: true, drawNullDisabled: true));

            return result;
        }
    }

    internal abstract class ModuleDisplayFieldsBuilder
    {
        /// <summary>
        /// The dotted property path the expression reads, as a grid field name.
        /// </summary>
        protected static string GetPropName<T>(System.Linq.Expressions.Expression<System.Func<T, object>> member) => ExpressionTools.GetProperty(member);

        /// <summary>
        /// Name, description, group and subgroup, all with true as the fourth argument. Only Name
        /// is sorted (ascending), and only its header varies between subclasses.
        /// </summary>
        protected List<GridField> GetLibraryDisplayFieldsModules(string nameHeader)
        {
            var result = new List<GridField>();
            result.Add(new GridField(typeof(string), nameof(IModuleBase.Name),
                    nameHeader, true, ColumnSortOrder.Ascending));
            result.Add(new GridField(typeof(string), nameof(IModuleBase.Description),
                    Resources.Gridheader_Description, true));
            result.Add(new GridField(typeof(string), nameof(IModuleBase.Group),
                    Resources.Gridheader_Group, true));
            result.Add(new GridField(typeof(string), nameof(IModuleBase.SubGroup),
                    Resources.Gridheader_SubGroup, true));

            return result;
        }
    }
}
