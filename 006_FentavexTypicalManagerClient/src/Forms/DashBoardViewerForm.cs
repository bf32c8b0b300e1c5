/*
 * Loads a stored dashboard definition into a DevExpress DashboardViewer and shows it. The
 * constructor builds the controls, hides the ribbon, hooks the viewer's DataLoading event and
 * keeps the dashboard, but nothing is loaded until ShowDashboard is called. That call turns the
 * definition text into a UTF-8 stream for the viewer. It then shows the parameters panel only when
 * loading succeeded and the dashboard declares parameters. Data requests from the viewer are
 * passed on to OnDataLoading subscribers.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System.IO;
using System.Text;
using DevExpress.DashboardCommon;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Dashboard = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Dashboard;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Dashboard viewer form.
    /// </summary>
    [System.ComponentModel.TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class DashBoardViewerForm : BaseTMForm
    {
        public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);
        /// <summary>
        /// Raised once for each DataLoading event of the viewer, with the viewer's sender and
        /// arguments; when nothing subscribes, the request is passed to no one.
        /// </summary>
        public event DataLoadingEventHandler OnDataLoading;

        readonly Dashboard fDashboard;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dashboard">The dashboard to view.</param>
        public DashBoardViewerForm(Dashboard dashboard) : base(TmForms.None_DontSave)
        {
            // Must run first, because HideRibbon and SetEvents use controls that it creates.
            InitializeComponent();
            HideRibbon();
            SetEvents();
            fDashboard = dashboard;
        }

        void SetEvents()
        {
            dashboardViewer.DataLoading += new DevExpress.DashboardCommon.DataLoadingEventHandler(DashboardViewer_DataLoading);
            dashboardViewer.DataSourceOptions.ObjectDataSourceLoadingBehavior = DevExpress.DataAccess.DocumentLoadingBehavior.LoadAsIs;
        }

        /// <summary>
        /// Opens and displays the currently set dashboard.
        /// </summary>
        public void ShowDashboard()
        {
            ribbon.SetDefaultRibbonStyle();
            using (TmLogicalOperation logicalOperation = new TmLogicalOperation("PRT-DASH"))
            {
                var validDashBoard = ShowDashboard(fDashboard);
                SetParametersButtonVisibility(validDashBoard);
            }
        }

        void SetParametersButtonVisibility(bool validDashBoard)
        {
            // The && keeps dashboardViewer.Dashboard from being read when no definition was
            // loaded.
            if (validDashBoard && dashboardViewer.Dashboard.Parameters.Count > 0)
            {
                panelControl.Visible = true;
            }
            else
            {
                panelControl.Visible = false;
            }
        }

        void DashboardViewer_DataLoading(object sender, DataLoadingEventArgs e)
        {
            OnDataLoading?.Invoke(sender, e);
        }
        
        bool ShowDashboard(Dashboard dashboard)
        {
            // A null dashboard or an empty definition returns false and leaves the viewer
            // untouched.
            if (dashboard != null && !String.IsNullOrEmpty(dashboard.DashboardDefinition))
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    byte[] dashBoardDefinition = Encoding.UTF8.GetBytes(dashboard.DashboardDefinition);
                    mStream.Write(dashBoardDefinition, 0, dashBoardDefinition.Length);
                    // Write leaves the position at the end of the stream, so it must be rewound or
                    // LoadDashboard would find no data to read.
                    mStream.Seek(0, SeekOrigin.Begin);
                    dashboardViewer.LoadDashboard(mStream);
                    // The title text comes from the resource format string, with the stored
                    // dashboard's name filled in.
                    dashboardViewer.Dashboard.Title.Text = String.Format(Fentavex.TypicalManager.Client.Properties.Resources.Gridheader_Dashboard, fDashboard.Name);
                    dashboardViewer.AllowPrintDashboard = true;
                    dashboardViewer.AllowPrintDashboardItems = true;
                    dashboardViewer.BringToFront();
                }
                return true;
            }
            return false; 
        }

        void SimpleButtonParameters_Click(object sender, EventArgs e)
        {
            dashboardViewer.ShowDashboardParametersForm();
        }
    }
}
