/*
 * Base class for export controllers. It fixes the grid columns, opens a modal ExportForm titled
 * for the subclass's Forms value, and writes the grid to Excel when the form raises its export
 * event. Subclasses supply the default file name, the form kind and the unbound column values.
 */
using DevExpress.XtraGrid.Views.Base;
using System;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;

namespace Fentavex.TypicalManager.Client.Controllers.Export
{
    abstract class ExportController : ClientControllerContext
    {
        /// <summary>
        /// Set while the dialog is shown, so that the event handlers can reach the form and its
        /// grid.
        /// </summary>
        private ExportForm fExportForm;

        protected abstract string DefaultFileName { get; }

        protected abstract TmForms Forms { get; }
        
        public void ShowExportForm(object dataSource, System.Collections.Generic.List<GridField> gridFields)
        {
            var exportColumnFormGridHandler = new ExportColumnFormGridHandler(new IoPanelDisplayFieldBuilder());
            exportColumnFormGridHandler.SetExportColumns(gridFields);
            
            using (fExportForm = new ExportForm(dataSource, gridFields, Forms))
            {
                var titleBuilder = new TypicalManagerTitleBuilder(Forms);
                fExportForm.Text = titleBuilder.GetTitle();

                // Handlers are attached before ShowDialog, which blocks until the form closes; the
                // form is then disposed.
                SetEvents();
                fExportForm.ShowDialog();
            }
        }

        private void SetEvents()
        {
            fExportForm.OnExport += OnExport;
            fExportForm.OnDoCustomUnboundColumnData += OnCustomColumnData;
        }

        private void OnExport(object sender, EventArgs e)
        {
            // Exports only if the process controller allows ExportToExcel; otherwise the event
            // does nothing.
            if(GetInstance<IProcessController>().IsAllowedToContinue(Processes.ExportToExcel))
                GridHelper.ExportToExcel(fExportForm.ExportDataGridUC.GridView, DefaultFileName);           
        }

        protected abstract void OnCustomColumnData(object sender, CustomColumnDataEventArgs e);
    }
}
