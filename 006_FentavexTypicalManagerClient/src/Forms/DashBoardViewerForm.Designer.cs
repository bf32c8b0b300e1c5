namespace Fentavex.TypicalManager.Client.Forms
{
    partial class DashBoardViewerForm
    {
        
        System.ComponentModel.IContainer components;
        
        DevExpress.DashboardWin.DashboardViewer dashboardViewer;

        DevExpress.XtraEditors.PanelControl panelControl;
        DevExpress.XtraEditors.SimpleButton simpleButtonParameters;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dashboardViewer = new DevExpress.DashboardWin.DashboardViewer(this.components);
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonParameters = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new System.Drawing.Size(872, 49);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Location = new System.Drawing.Point(0, 93);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            this.clientPanel.Size = new System.Drawing.Size(872, 408);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 501);
            this.ribbonStatusBar.Size = new System.Drawing.Size(872, 31);
            // 
            // dashboardViewer
            // 
            this.dashboardViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboardViewer.Location = new System.Drawing.Point(0, 93);
            this.dashboardViewer.Name = "dashboardViewer";
            this.dashboardViewer.ExcelExportOptions.ExportFilters = false;
            this.dashboardViewer.PdfExportOptions.ExportFilters = false;
            this.dashboardViewer.ImageExportOptions.ExportFilters = false;
            this.dashboardViewer.Size = new System.Drawing.Size(872, 439);
            this.dashboardViewer.TabIndex = 0;
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.simpleButtonParameters);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl.Location = new System.Drawing.Point(0, 49);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(872, 44);
            this.panelControl.TabIndex = 1;
            // 
            // simpleButtonParameters
            // 
            this.simpleButtonParameters.Location = new System.Drawing.Point(12, 12);
            this.simpleButtonParameters.Name = "simpleButtonParameters";
            this.simpleButtonParameters.Size = new System.Drawing.Size(197, 23);
            this.simpleButtonParameters.TabIndex = 1;
            this.simpleButtonParameters.Text = "Use parameters";
            this.simpleButtonParameters.Click += new System.EventHandler(this.SimpleButtonParameters_Click);
            // 
            // DashBoardViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(872, 532);
            this.Controls.Add(this.dashboardViewer);
            this.Controls.Add(this.panelControl);
            this.Name = "DashBoardViewerForm";
            this.Text = "Dashboard viewer";
            this.Controls.SetChildIndex(this.ribbon, 0);
            this.Controls.SetChildIndex(this.panelControl, 0);
            this.Controls.SetChildIndex(this.dashboardViewer, 0);
            this.Controls.SetChildIndex(this.ribbonStatusBar, 0);
            this.Controls.SetChildIndex(this.clientPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
