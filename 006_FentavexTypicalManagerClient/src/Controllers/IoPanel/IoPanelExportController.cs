/*
 * Supplies the I/O panel specifics to the shared ExportController: the default export file name,
 * the form identifier and a per-column data handler. The handler does nothing, so no column gets
 * computed values during export.
 */
using Fentavex.TypicalManager.Client.Controllers.Export;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Client.Controllers.Io;

namespace Fentavex.TypicalManager.Client.Controllers.IoPanel
{
    internal class IoPanelExportController : ExportController, IIoPanelExportController
    {
        public IoPanelExportController()
        {
        }

        protected override string DefaultFileName => "IO_Panel";

        protected override TmForms Forms => TmForms.ExportIoPanel;

        protected override void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
        }
    }
}
