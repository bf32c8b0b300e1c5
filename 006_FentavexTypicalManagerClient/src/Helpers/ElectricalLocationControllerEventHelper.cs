/*
 * Fills unbound grid columns that show where an electrical typical's module sits in the I/O
 * hierarchy, plus its external reference id. The grid's custom column data event reaches the
 * explicit interface handler, which picks a per-column helper by the column's field name. Each
 * helper first tries the hardware product's I/O module library entry, skipping spare products. It
 * reads either a station directly or a unit's parent station. Otherwise it falls back to the
 * module's I/O channel and walks from channel to unit to station. If neither path applies, e.Value
 * is left unchanged.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.Helpers
{
    class ElectricalLocationControllerEventHelper : IElectricalLocationControllerEventHelper
    {
        /// <summary>
        /// These strings must match the grid columns' FieldName values exactly, because the
        /// handler's switch compares against them.
        /// </summary>
        public const string IO_STATION_POSITION = "I/O station position";
        public const string IO_STATION_CODING = "I/O station coding";
        public const string IO_UNIT_POSITION = "I/O unit position";
        public const string IO_UNIT_CODING = "I/O unit coding";
        public const string EXTERNAL_REF_ID = "External ref. id";

        void IElectricalLocationControllerEventHelper.Typicals_DoCustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Only get-data requests are answered. Set-data requests and rows that are not
            // electrical selection typicals are ignored.
            if ((!e.IsGetData) || !(e.Row is ISelectionTypicalElectrical row))
            {
                return;
            }

            // This is null when the structure base is not a hardware product, and the helpers then
            // take the I/O channel branch.
            IHardwareProduct hardwareProduct = row.ModuleElectrical.Product.ProductStructureBase as IHardwareProduct;

            switch (e.Column.FieldName)
            {
                case IO_STATION_POSITION:
                    Typicals_DoCustomUnboundColumnData_IoStationPosition(hardwareProduct, e, row);
                    break;

                case IO_STATION_CODING:
                    Typicals_DoCustomUnboundColumnData_IoStationCoding(hardwareProduct, e, row);
                    break;

                case IO_UNIT_POSITION:
                    Typicals_DoCustomUnboundColumnData_IoUnitPosition(hardwareProduct, e, row);
                    break;

                case IO_UNIT_CODING:
                    Typicals_DoCustomUnboundColumnData_IoUnitCoding(hardwareProduct, e, row);
                    break;
                case EXTERNAL_REF_ID:
                    // Only a project product supplies an external reference id; any other
                    // structure base, or a null link in the chain, gives null.
                    e.Value = row.ModuleElectrical?.Product?.ProductStructureBase is IProjectProduct product 
                                                                            ? product.ExternalRefId
                                                                            : null;
                    break;

                // A field name not listed above leaves e.Value unset.
                default:
                    // Nothing
                    break;
            }
        }

        private void Typicals_DoCustomUnboundColumnData_IoStationPosition(IHardwareProduct hardwareProduct, CustomColumnDataEventArgs e, ISelectionTypicalElectrical selectionTypicalElectrical)
        {
            // A spare hardware product is handled like no hardware product and goes to the channel
            // branch.
            if (hardwareProduct != null && !hardwareProduct.Product.IsSpare)
            {
                // The library entry may be a station or a unit. A station gives its own position,
                // and a unit gives its parent station's position.
                IIoStation stationOrUnitProduct = hardwareProduct.IoModuleLibrary as IIoStation;
                if (stationOrUnitProduct != null)
                {
                    e.Value = stationOrUnitProduct.Position;
                    return;
                }
                // If the entry is neither a station nor a unit, e.Value stays unset and the
                // channel branch is not tried, because it is an else-if.
                IIoUnitBase unitProduct = hardwareProduct.IoModuleLibrary as IIoUnitBase;
                if (unitProduct != null)
                {
                    e.Value = unitProduct.IoStation.Position;
                }
            }
            else if (selectionTypicalElectrical.ModuleElectrical.ModuleIo?.IoChannel != null)
            {
                // Reached without a usable hardware product. A module with no I/O channel gets no
                // value.
                e.Value = selectionTypicalElectrical.ModuleElectrical.ModuleIo.IoChannel.IoUnit.IoStation.Position;
            }
        }

        /// <summary>
        /// Uses the same lookup order as the station position helper, but reads Coding.
        /// </summary>
        private void Typicals_DoCustomUnboundColumnData_IoStationCoding(IHardwareProduct hardwareProduct, CustomColumnDataEventArgs e, ISelectionTypicalElectrical selectionTypicalElectrical)
        {
            if (hardwareProduct != null && !hardwareProduct.Product.IsSpare)
            {
                IIoStation stationOrUnitProduct = hardwareProduct.IoModuleLibrary as IIoStation;
                if (stationOrUnitProduct != null)
                {
                    e.Value = stationOrUnitProduct.Coding;
                    return;
                }
                IIoUnitBase unitProduct = hardwareProduct.IoModuleLibrary as IIoUnitBase;
                if (unitProduct != null)
                {
                    e.Value = unitProduct.IoStation.Coding;
                }
            }
            else if (selectionTypicalElectrical.ModuleElectrical.ModuleIo?.IoChannel != null)
            {
                e.Value = selectionTypicalElectrical.ModuleElectrical.ModuleIo.IoChannel.IoUnit.IoStation.Coding;
            }
        }


        /// <summary>
        /// Accepts only a unit library entry. A station entry leaves the value unset, unlike the
        /// station helpers, which accept both kinds of entry.
        /// </summary>
        private void Typicals_DoCustomUnboundColumnData_IoUnitPosition(IHardwareProduct hardwareProduct, CustomColumnDataEventArgs e, ISelectionTypicalElectrical selectionTypicalElectrical)
        {
            if (hardwareProduct != null && !hardwareProduct.Product.IsSpare)
            {
                IIoUnitBase unitProduct = hardwareProduct.IoModuleLibrary as IIoUnitBase;
                if (unitProduct != null)
                {
                    e.Value = unitProduct.Position;
                }
            }
            else if (selectionTypicalElectrical.ModuleElectrical.ModuleIo?.IoChannel != null)
            {
                // The fallback reads the unit that owns the module's I/O channel.
                e.Value = selectionTypicalElectrical.ModuleElectrical.ModuleIo.IoChannel.IoUnit.Position;
            }
        }

        /// <summary>
        /// Mirrors the unit position helper, but reads Coding.
        /// </summary>
        private void Typicals_DoCustomUnboundColumnData_IoUnitCoding(IHardwareProduct hardwareProduct, CustomColumnDataEventArgs e, ISelectionTypicalElectrical selectionTypicalElectrical)
        {
            if (hardwareProduct != null && !hardwareProduct.Product.IsSpare)
            {
                IIoUnitBase unitProduct = hardwareProduct.IoModuleLibrary as IIoUnitBase;
                if (unitProduct != null)
                {
                    e.Value = unitProduct.Coding;
                }
            }
            else if (selectionTypicalElectrical.ModuleElectrical.ModuleIo?.IoChannel != null)
            {
                e.Value = selectionTypicalElectrical.ModuleElectrical.ModuleIo.IoChannel.IoUnit.Coding;
            }
        }
    }
}
