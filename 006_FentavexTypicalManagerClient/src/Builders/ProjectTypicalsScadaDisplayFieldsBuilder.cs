/*
 * Builds the column definitions for a grid whose rows are ISelectionTypicalScada objects. Each
 * column pairs a value type, a property path that ExpressionTools.GetProperty takes from a lambda
 * over the row, and header text looked up through the Translate resource alias. Columns are added
 * in a fixed sequence: the SCADA typical's own data, then product, panel and tag data reached
 * through ModuleScada, then the IO station, unit and channel location, the template type, and a
 * last column with no property path. A new list is built on every call, so no state is shared
 * between callers.
 */
using Translate = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    /// <summary>
    /// Helper class for generating grids.
    /// </summary>
    public class ProjectTypicalsScadaDisplayFieldsBuilder : Client.Interfaces.IProjectTypicalsScadaDisplayFieldsBuilder
    {
        /// <inheritdoc/>
        List<GridField> Client.Interfaces.IProjectTypicalsScadaDisplayFieldsBuilder.GetDisplayFieldsProjectTypicals()
        {
            // A fresh list is built per call, so a caller can reorder or hide columns in the
            // result without affecting later calls.
            List<GridField> listOfGridField = new List<GridField>();

            // The typical's name column uses the five-argument constructor ending in true and
            // false, while the four typical columns after it pass ColumnSortOrder.None and an
            // extra trailing true.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.TypicalScada.Name), Translate.GetString("Gridheader_ScadaTypical"), true, false));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.TypicalScada.Group), Translate.GetString("Gridheader_Group"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.TypicalScada.SubGroup), Translate.GetString("Gridheader_SubGroup"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.TypicalScada.Description), Translate.GetString("Gridheader_TypicalDescription"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            // The manufacturer column reads the name of the typical's PluginModuleSetting, two
            // steps below the row.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.TypicalScada.PluginModuleSetting.Name), Translate.GetString("Gridheader_TypicalManufacturer"), true, DevExpress.Data.ColumnSortOrder.None, false, true));

            // From here on, columns use the three-argument constructor and bind through
            // ModuleScada, so their values come from the row's SCADA module rather than from the
            // typical.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.StructureId), Translate.GetString("Gridheader_StructureId")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.Id), Translate.GetString("Gridheader_ProductId")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.ProductNameExtra), Translate.GetString("Gridheader_ProductNameExtra")));
            // The full product path is defined but starts hidden, because the Visible initializer
            // runs after the constructor.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.ProductFullNameAsPath), Translate.GetString("Gridheader_ProductFullNameAsPath")) { Visible = false });
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.Tag.Id), Translate.GetString("Gridheader_TagId")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.Tag.CodeDescription), Translate.GetString("Gridheader_TagCodeDescription")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.Tag.CodeDescriptionExtra), Translate.GetString("Gridheader_TagCodeDescriptionExtra")));
            // Like the product path above, the full tag path starts hidden.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath), Translate.GetString("Gridheader_FullTagCodeDescriptionAsPath")) { Visible = false });
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoTextItem.LanguageValue), Translate.GetString("GridheaderText")));

            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Function), Translate.GetString("Gridheader_ScadaModuleFunction")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.Panel.Name), Translate.GetString("Gridheader_IoPanelName")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.Product.Panel.Name), Translate.GetString("Gridheader_PanelName")));
            // The three position columns are the only ones typed int, and they walk from station
            // to unit to channel under ModuleIo.IoChannel.
            listOfGridField.Add(new GridField(typeof(int), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoChannel.IoUnit.IoStation.Position), Translate.GetString("Gridheader_IoStationPosition")));
            listOfGridField.Add(new GridField(typeof(int), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoChannel.IoUnit.Position), Translate.GetString("Gridheader_IoUnitPosition")));
            listOfGridField.Add(new GridField(typeof(int), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoChannel.Position), Translate.GetString("Gridheader_IoPosition")));
            // The coding columns keep the same station, unit, channel order as the positions, and
            // the channel Address comes after them.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoChannel.IoUnit.IoStation.Coding), Translate.GetString("Gridheader_IoStationCoding")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoChannel.IoUnit.Coding), Translate.GetString("Gridheader_IoUnitCoding")));
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.ModuleScada.ModuleIo.IoChannel.Address), Translate.GetString("Gridheader_IoAddress")));
            // The template type name comes from TemplateTypeScada on the row, not from the module.
            listOfGridField.Add(new GridField(typeof(string), ExpressionTools.GetProperty((ISelectionTypicalScada x) => x.TemplateTypeScada.Name), Translate.GetString("Gridheader_TemplateType")));

            // This column has no lambda path: its type argument is DevExpress UnboundColumnType,
            // and the translated ExternalRefId text fills both the slot where other calls pass a
            // property path and the header, so its name changes with the current translation; it
            // starts hidden.
            listOfGridField.Add(new GridField(typeof(DevExpress.Data.UnboundColumnType), Translate.GetString("GridHeader_ExternalRefId"), Translate.GetString("GridHeader_ExternalRefId")) { Visible = false });

            // The list keeps the order of the Add calls above.
            return listOfGridField;
        }
    }
}
