/*
 * Binds the data source and grid fields to a read-only grid created with the form. It forwards the
 * grid view's CustomUnboundColumnData requests to OnDoCustomUnboundColumnData, whose subscribers
 * supply the unbound cell values. Subscribers to OnExport do the writing and reach the grid
 * through ExportDataGridUC.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Shows the rows to export in a read-only grid; Export asks the controller to write the grid out, and the
    /// controller fills the unbound columns through OnDoCustomUnboundColumnData.
    /// </summary>
    internal class ExportForm : BaseTMForm
    {
        private SimpleButton simpleButtonExport;

        public event EventHandler OnExport;
        public event CustomColumnDataEventHandler OnDoCustomUnboundColumnData;

        public ExportForm(object dataSource, List<GridField> gridFields, TmForms tmForm) : base(tmForm)
        {
            InitializeComponent();
            // The lambda reads the event each time it runs, so subscribers added after
            // construction still receive later requests.
            ExportDataGridUC.GridView.CustomUnboundColumnData += (sender, e) => OnDoCustomUnboundColumnData?.Invoke(sender, e);
            ExportDataGridUC.GridController.Configure(dataSource, gridFields);
        }

        /// <summary>
        /// The property initializer runs before the constructor body, so the grid already exists
        /// when InitializeComponent docks it.
        /// </summary>
        public BaseGridUC ExportDataGridUC { get; } = new BaseGridUC(GuiView.ReadOnly);

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            OnExport?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.simpleButtonExport = new SimpleButton();
            this.clientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExportDataGridUC
            // 
            this.ExportDataGridUC.Dock = DockStyle.Fill;
            this.ExportDataGridUC.Name = "ExportDataGridUC";
            // 
            // simpleButtonExport
            // 
            this.simpleButtonExport.Dock = DockStyle.Bottom;
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Text = "Export";
            this.simpleButtonExport.Click += new EventHandler(this.simpleButtonExport_Click);
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.ExportDataGridUC);
            this.clientPanel.Controls.Add(this.simpleButtonExport);
            // 
            // ExportForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Name = "ExportForm";
            this.clientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
