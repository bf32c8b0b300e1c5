/*
 * Hosts a report layout in a design panel with a property grid, either as a read-only preview
 * built from a name and an XML layout or as an editor bound to a stored Report. Both constructors
 * build the controls first. LoadLayout then parses the UTF-8 XML into the form's single XtraReport
 * and marks the panel Opened. Editing a property marks the panel Changed. The Save button writes
 * the report back to XML, raises OnSaveReport with the Report and that text, and finally marks the
 * panel Saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Shows a report layout (preview) or edits the layout of a stored report (designer). The design panel sits in an
    /// XRDesignPanelForm inside panelControlDesigner, the nesting SaveCommandHandler walks up to reach this form.
    /// </summary>
    internal class ReportDesignerForm : XtraForm
    {
        /// <summary>
        /// Stays null when the preview constructor is used; that constructor also hides the Save
        /// button.
        /// </summary>
        private readonly Report fReport;
        private readonly XtraReport fXtraReport = new XtraReport();
        private PanelControl panelControlDesigner;
        private XRDesignPanelForm xrDesignPanelForm;
        private XRDesignPanel xrDesignPanel;
        private PropertyGrid propertyGridReport;
        private SimpleButton simpleButtonSave;

        internal event SaveReportEventHandler OnSaveReport;

        /// <summary>
        /// Preview: shows the layout at once, read-only.
        /// </summary>
        public ReportDesignerForm(string name, string reportLayout)
        {
            InitializeComponent();
            Text = name;
            LoadLayout(reportLayout);
            propertyGridReport.Enabled = false;
            simpleButtonSave.Visible = false;
            Show();
        }

        public ReportDesignerForm(Report report)
        {
            InitializeComponent();
            fReport = report;
            Text = report.Name;
            LoadLayout(report.ReportDefinition);
        }

        /// <summary>
        /// Parameters that lost their name can't be bound; they are dropped.
        /// </summary>
        public void ValidateParameters()
        {
            // ToList takes a copy of the matches first, because removing items from the collection
            // while enumerating it would throw.
            foreach (var parameter in fXtraReport.Parameters.Where(p => string.IsNullOrEmpty(p.Name)).ToList())
            {
                fXtraReport.Parameters.Remove(parameter);
            }
        }

        public void SaveReportToDataBase()
        {
            using (var stream = new MemoryStream())
            {
                fXtraReport.SaveLayoutToXml(stream);
                OnSaveReport?.Invoke(this, new SaveReportEventArgs(fReport, Encoding.UTF8.GetString(stream.ToArray())));
            }

            // This runs only after every OnSaveReport handler has returned.
            xrDesignPanel.ReportState = ReportState.Saved;
        }

        private void LoadLayout(string reportLayout)
        {
            // A null or empty layout leaves the newly constructed blank report in place, but the
            // grid and panel state are still set below.
            if (!string.IsNullOrEmpty(reportLayout))
            {
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(reportLayout)))
                {
                    fXtraReport.LoadLayoutFromXml(stream);
                }
            }

            propertyGridReport.SelectedObject = fXtraReport;
            xrDesignPanel.ReportState = ReportState.Opened;
        }

        private void propertyGridReport_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            xrDesignPanel.ReportState = ReportState.Changed;
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            SaveReportToDataBase();
        }

        private void InitializeComponent()
        {
            this.panelControlDesigner = new PanelControl();
            this.xrDesignPanelForm = new XRDesignPanelForm();
            this.xrDesignPanel = new XRDesignPanel();
            this.propertyGridReport = new PropertyGrid();
            this.simpleButtonSave = new SimpleButton();
            this.panelControlDesigner.SuspendLayout();
            this.xrDesignPanelForm.SuspendLayout();
            this.xrDesignPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlDesigner
            // 
            this.panelControlDesigner.Controls.Add(this.xrDesignPanelForm);
            this.panelControlDesigner.Dock = DockStyle.Fill;
            this.panelControlDesigner.Name = "panelControlDesigner";
            // 
            // xrDesignPanelForm
            // 
            this.xrDesignPanelForm.Controls.Add(this.xrDesignPanel);
            this.xrDesignPanelForm.Dock = DockStyle.Fill;
            this.xrDesignPanelForm.Name = "xrDesignPanelForm";
            // 
            // xrDesignPanel
            // 
            this.xrDesignPanel.Controls.Add(this.propertyGridReport);
            this.xrDesignPanel.Dock = DockStyle.Fill;
            this.xrDesignPanel.Name = "xrDesignPanel";
            // 
            // propertyGridReport
            // 
            this.propertyGridReport.Dock = DockStyle.Fill;
            this.propertyGridReport.Name = "propertyGridReport";
            this.propertyGridReport.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGridReport_PropertyValueChanged);
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Dock = DockStyle.Bottom;
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Text = "Save";
            this.simpleButtonSave.Click += new EventHandler(this.simpleButtonSave_Click);
            // 
            // ReportDesignerForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.panelControlDesigner);
            this.Controls.Add(this.simpleButtonSave);
            this.Name = "ReportDesignerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.xrDesignPanel.ResumeLayout(false);
            this.xrDesignPanelForm.ResumeLayout(false);
            this.panelControlDesigner.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
