/*
 * Builds and checks the DataTable behind hardware configuration import.
 * CreateTableFromDisplayFields makes the columns from grid field definitions.
 * GetDataTableFromPanels then fills such a table with a flattened panel, station and unit
 * hierarchy. ValidateMandatoryKeys checks a loaded table's column captions against the required
 * column list. While filling, the helper also records each station and unit it writes in two
 * instance lists, which are not cleared between calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Castle.Core.Internal;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Import;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Client.Controllers.Import;
using IoModuleLibrary = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.IoModuleLibrary;
using IoStation = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.IoStation;
using IoUnitBase = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.IoUnitBase;
using ProductStructureBase = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ProductStructureBase;
using IoBaseModule = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.IoModuleBase;
using ValidationManager = Fentavex.TypicalManager.Guard;
using LBL = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed class ImportHardwareConfigurationControllerHelper : IImportHardwareConfigurationControllerHelper
    {
        /// <summary>
        /// Stations and units are appended in the order their rows are written and stay for the
        /// lifetime of the helper instance.
        /// </summary>
        private readonly List<IIoStation> fIoStationCollection = new List<IIoStation>();
        private readonly List<IIoUnitBase> fIoUnitCollection = new List<IIoUnitBase>();

        DataTable IImportHardwareConfigurationControllerHelper.GetDataTableFromPanels(IList<IPanel> panelCollection,
            DataTable table)
        {
            // A null or empty panel list returns the given table unchanged; the table itself is
            // not checked.
            if (panelCollection.IsNullOrEmpty()) return table;
         
            foreach (IPanel panel in panelCollection) 
            {
                // Header row carrying only the panel name; DataRowCollection.Add fills the
                // remaining columns with their defaults, normally DBNull.
                table.Rows.Add(panel.Name);
                // Stations come out in the order ByPosition gives, and units are read the same way
                // below, so rows follow that order within each panel.
                foreach (IIoStation ioStation in panel.IoStations.LazyInstanceEnumerableFentavex().ByPosition())
                {
                    fIoStationCollection.Add(ioStation);
                    // The casts require the concrete business classes, and an interface
                    // implemented by another class throws InvalidCastException; the existing id is
                    // null when there is no business instance product.
                    var ioModuleExistid = ((IoStation)ioStation).BusinessInstanceProduct?.Id;
                    var ioModuleTagid = ((IoModuleLibrary)ioStation).HardwareProduct.Tag.Id;
                    // Values are positional: panel, station position, station name, unit position,
                    // module name, coding, existing id, tag id, so the display fields must define
                    // columns in this order. Station rows leave the unit position and module name
                    // empty.
                    table.Rows.Add(panel.Name,
                        ioStation.Position,
                        ioStation.Name,
                        string.Empty,
                        string.Empty,
                        ((IoModuleLibrary)ioStation).Coding,
                        ioModuleExistid,
                        ioModuleTagid);
                    foreach (IoUnitBase ioUnitBase in ioStation.IoUnitBases.LazyInstanceEnumerableFentavex().ByPosition())
                    {
                        fIoUnitCollection.Add(ioUnitBase);
                        var ioModuleLibraryExistId = ((IoModuleLibrary)ioUnitBase).BusinessInstanceProduct?.Id;
                        var ioModuleLibraryTagId = ((ProductStructureBase)((IoModuleLibrary)ioUnitBase).HardwareProduct).Tag.Id;
                        // Unit rows repeat the panel name and station position so each row names
                        // its parent, and they leave the station name empty.
                        table.Rows.Add(panel.Name,
                            ioStation.Position,
                            string.Empty,
                            ioUnitBase.Position,
                            ((IoBaseModule)ioUnitBase).Name,
                            ((IoModuleLibrary)ioUnitBase).Coding,
                            ioModuleLibraryExistId,
                            ioModuleLibraryTagId);
                    }
                }
            }

            return table;
        }

        DataTable IImportHardwareConfigurationControllerHelper.CreateTableFromDisplayFields(IList<GridField> displayFields, string caption)
        {
            // The caption must not be null, but the field list may be null or empty, which yields
            // a table with no columns.
            ValidationManager.RejectArgumentNull(caption, nameof(caption));
            
            var table = new DataTable(caption);
            if (displayFields.IsNullOrEmpty()) return table;
            foreach (var gridField in displayFields)
            {
                var fieldType = gridField.FieldType;
                // A field typed as DevExpress's UnboundColumnType gets a plain string column.
                if (gridField.FieldType == typeof(DevExpress.Data.UnboundColumnType))
                {
                    fieldType = typeof(string);
                }
                // ColumnName comes from Name and Caption from ColumnHeader; DataColumnCollection
                // rejects two fields with the same Name.
                table.Columns.Add(new DataColumn(gridField.Name, fieldType){Caption = gridField.ColumnHeader});
            }

            return table;
        }

        ValidationResultDto IImportHardwareConfigurationControllerHelper.ValidateMandatoryKeys(DataTable data)
        {
            // A table with no columns gets its own error before any required column is checked.
            if (data.Columns.IsNullOrEmpty())
            {
                return new ValidationResultDto(LBL.GetTranslation("Error_ImportFileHasNoColumns"));
            }

            // Matching is by Caption, exact and case-sensitive, not by ColumnName. Example:
            // required {"A","B"}, captions {"A","C"} gives missing ["B"], reported as "B"; with
            // "A" and "B" both missing the text is "A, B".
            var missingColumns =
                RequiredColumnFields.Where(rf => !data.Columns.Cast<DataColumn>().Any(c => c.Caption == rf)).ToList();

            if (!missingColumns.IsNullOrEmpty())
            {
                return new ValidationResultDto(
                    LBL.GetTranslation("Error_ImportFile_DoesntHaveColumn", string.Join(", ", missingColumns)));
            }

            // null means the table passed; callers get a result object only on failure.
            return null;
        }

        /// <summary>
        /// A new ImportColumnsHardwareConfiguration is created on every access.
        /// </summary>
        private IList<string> RequiredColumnFields => new ImportColumnsHardwareConfiguration().RequiredColumnFields;
    }
}
