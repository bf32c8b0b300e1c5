/*
 * Hosts a DashboardViewer below a top button bar and works only through events. The viewer's
 * DataLoading requests are answered by OnGetDataSource. The Data Sources button raises
 * OnEditDataSources and then reloads the data, and Save turns the current dashboard into XML text
 * for OnSaveDashBoard. Only LoadDashboard shows the stored definition; the constructor just keeps
 * the dashboard and sets the caption. Window placement round-trips as five comma-separated numbers
 * through GetLayoutSettings and RestoreLayoutSettings.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWin;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Edits a stored dashboard: shows its data sources, which the controller fills through OnGetDataSource, lets the
    /// controller edit them (OnEditDataSources) and hands the layout back for saving (OnSaveDashBoard).
    /// </summary>
    internal class DashboardDesignerForm : XtraForm
    {
        private readonly BusinessLayer.BusinessObjects.Dashboard fDashboard;
        private DashboardViewer dashboardViewer;
        private PanelControl panelControlButtons;
        private SimpleButton simpleButtonDataSources;
        private SimpleButton simpleButtonSave;

        internal event EditDashboardDataSourceEventHandler OnEditDataSources;
        internal event SaveDashboardEventHandler OnSaveDashBoard;
        internal event GetDashboardDataSourceEventHandler OnGetDataSource;

        public DashboardDesignerForm(BusinessLayer.BusinessObjects.Dashboard dashboard)
        {
            InitializeComponent();
            fDashboard = dashboard;
            Text = dashboard.Name;
        }

        public Dashboard DashBoard => dashboardViewer.Dashboard;

        public void LoadDashboard()
        {
            // A null or empty definition is replaced by an empty dashboard element, so a dashboard
            // never saved still loads, as a blank one.
            string definition = string.IsNullOrEmpty(fDashboard.DashboardDefinition) ? "<Dashboard />" : fDashboard.DashboardDefinition;
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(definition)))
            {
                dashboardViewer.LoadDashboard(stream);
            }
        }

        public void ReloadDashboard()
        {
            dashboardViewer.ReloadData();
        }

        /// <summary>
        /// The layout is the window's place and state, as GetLayoutSettings gives it; none leaves the window as it is.
        /// </summary>
        public void RestoreLayoutSettings(string layout = null)
        {
            // A part that is not an integer makes int.Parse throw; any count other than five is
            // ignored. Example: "100,50,800,600,0" places the window at 100,50, 800 by 600, with
            // state Normal.
            int[] values = layout?.Split(',').Select(int.Parse).ToArray();
            if (values == null || values.Length != 5)
            {
                return;
            }

            // Manual is needed, otherwise the CenterParent set in InitializeComponent would
            // position the window and ignore the restored bounds.
            StartPosition = FormStartPosition.Manual;
            Bounds = new System.Drawing.Rectangle(values[0], values[1], values[2], values[3]);
            WindowState = (FormWindowState)values[4];
        }

        public string GetLayoutSettings()
        {
            // For a minimized or maximized window, RestoreBounds gives its normal-size rectangle,
            // so the text keeps that size plus the state; a maximized window ends with 2.
            var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            return $"{bounds.Left},{bounds.Top},{bounds.Width},{bounds.Height},{(int)WindowState}";
        }

        private void dashboardViewer_DataLoading(object sender, DataLoadingEventArgs e)
        {
            var args = new GetDashboardDataSourceEventArgs(e.DataSourceName);
            OnGetDataSource?.Invoke(this, args);
            // The handler gets the name of the source the viewer needs, and its DataSource becomes
            // the viewer's data.
            e.Data = args.DataSource;
        }

        private void simpleButtonDataSources_Click(object sender, EventArgs e)
        {
            OnEditDataSources?.Invoke(this, new EditDashboardDataSourceEventArgs(this));
            ReloadDashboard();
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            using (var stream = new MemoryStream())
            {
                // The XML is decoded as UTF-8, matching the encoding LoadDashboard uses, and sent
                // as text with the business object; the form does not change fDashboard itself.
                DashBoard.SaveToXml(stream);
                OnSaveDashBoard?.Invoke(this, new SaveDashboardEventArgs(fDashboard, Encoding.UTF8.GetString(stream.ToArray())));
            }
        }

        /// <summary>
        /// The Fill viewer is added before the Top panel, which is the order WinForms docking needs
        /// for the viewer to take only the space below the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.dashboardViewer = new DashboardViewer();
            this.panelControlButtons = new PanelControl();
            this.simpleButtonDataSources = new SimpleButton();
            this.simpleButtonSave = new SimpleButton();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dashboardViewer
            // 
            this.dashboardViewer.Dock = DockStyle.Fill;
            this.dashboardViewer.Name = "dashboardViewer";
            this.dashboardViewer.DataLoading += new DataLoadingEventHandler(this.dashboardViewer_DataLoading);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.simpleButtonDataSources);
            this.panelControlButtons.Controls.Add(this.simpleButtonSave);
            this.panelControlButtons.Dock = DockStyle.Top;
            this.panelControlButtons.Height = 30;
            this.panelControlButtons.Name = "panelControlButtons";
            // 
            // simpleButtonDataSources
            // 
            this.simpleButtonDataSources.Dock = DockStyle.Left;
            this.simpleButtonDataSources.Name = "simpleButtonDataSources";
            this.simpleButtonDataSources.Text = "Data Sources";
            this.simpleButtonDataSources.Click += new EventHandler(this.simpleButtonDataSources_Click);
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Dock = DockStyle.Left;
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Text = "Save";
            this.simpleButtonSave.Click += new EventHandler(this.simpleButtonSave_Click);
            // 
            // DashboardDesignerForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.dashboardViewer);
            this.Controls.Add(this.panelControlButtons);
            this.Name = "DashboardDesignerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
