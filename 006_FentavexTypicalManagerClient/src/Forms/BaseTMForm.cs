/*
 * Ribbon form base that adds a ribbon, a status bar and a client panel to hold hosted controls,
 * and exposes the form through IFormBase. Explicit interface members forward to the inherited Form
 * members, so handlers and calls made through the interface act on the form itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Appearance;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Properties;


namespace Fentavex.TypicalManager.Client.Forms
{
	public class BaseTMForm : BaseRibbonForm, IBaseTMForm 
	{
        protected DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraEditors.PanelControl clientPanel;
        protected DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProviderBase;
        protected DevExpress.Utils.ToolTipController TMToolTipController;

		/// <summary>
		/// Defines a status bar that is used to display general application status and its related information.
		/// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;

		public BaseTMForm()
		{
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.InitializeComponent();
		}

        /// <summary>
        /// The base constructor wires layout persistence before this designer setup creates the
        /// ribbon, the status bar and the panel.
        /// </summary>
        public BaseTMForm(Fentavex.TypicalManager.Client.Utils.TmForms tmForm)
            : base(tmForm)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// AddControl places controls into this panel, so an override changes where hosted user
        /// controls end up.
        /// </summary>
        public virtual PanelControl ContentPanel
        {
            get { return this.clientPanel; }
        }

	    /// <summary>
	    /// Hides the ribbon through RibbonVisibility; it can be called only from inside this
	    /// assembly.
	    /// </summary>
	    internal void HideRibbon()
	    {
	        RibbonVisibility = RibbonVisibility.Hidden;
	    }

        /// <summary>
        /// The cast throws InvalidCastException when the implementation is not a Control.
        /// </summary>
        public void AddUserControl(IBaseUC userControl)
	    {
            this.AddControl((Control)userControl);
	    }

        public void AddControl(Control userControl)
	    {
            this.ContentPanel.Controls.Add(userControl);
	    }

		/// <summary>
		/// Border painting uses CustomRibbonFormPainter with the default look and feel.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
		   return new CustomRibbonFormPainter(this, DevExpress.LookAndFeel.UserLookAndFeel.Default);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Designer code links the ribbon and status bar to each other, binds the error provider to
        /// this form and loads layout and icon values from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTMForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.clientPanel = new DevExpress.XtraEditors.PanelControl();
            this.dxErrorProviderBase = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.TMToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbon.SearchEditItem});
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.StatusBar = this.ribbonStatusBar;
			// Expand-Knopf raus, hat Windows 7-Opaque-Farben.
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // clientPanel
            // 
			this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // dxErrorProviderBase
            // 
            this.dxErrorProviderBase.ContainerControl = this;
            // 
            // TMToolTipController
            // 
            this.TMToolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
            this.TMToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            // 
            // BaseTMForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("BaseTMForm.IconOptions.Icon")));
            this.IconOptions.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.button_48x48_TypMan;
            this.Name = "BaseTMForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Subscriptions made through IFormBase are attached to the Form's own events, so they can
        /// be removed through either path.
        /// </summary>
        event EventHandler IFormBase.Closed
        {
            add { this.Closed += value; }
            remove { this.Closed -= value; }
        }

        event EventHandler IFormBase.Shown
        {
            add { this.Shown += value; }
            remove { this.Shown -= value; }
        }

        event FormClosingEventHandler IFormBase.FormClosing
        {
            add { this.FormClosing += value; }
            remove { this.FormClosing -= value; }
        }

        event FormClosedEventHandler IFormBase.FormClosed
        {
            add { this.FormClosed += value; }
            remove { this.FormClosed -= value; }
        }

        event EventHandler IFormBase.Load
        {
            add { this.Load += value; }
            remove { this.Load -= value; }
        }

        event CancelEventHandler IFormBase.Closing
        {
            add { this.Closing += value; }
            remove { this.Closing -= value; }
        }

        int IFormBase.Height
        {
            get { return this.Height; }
        }

        int IFormBase.Width
        {
            get { return this.Width; }
        }

        /// <summary>
        /// Gets a value indicating whether the form is visible to the user.
        /// </summary>
        bool IFormBase.Visible
        {
            get { return this.Visible; }
        }

        void IFormBase.Show()
        {
            this.Show();
        }

        void IFormBase.Close()
        {
            this.Close();
        }

        /// <summary>
        /// Forwards to the modal Form.ShowDialog and returns its result.
        /// </summary>
        System.Windows.Forms.DialogResult IFormBase.ShowDialog()
        {
            return this.ShowDialog();
        }
        System.Windows.Forms.DialogResult IFormBase.DialogResult
        {
            get { return this.DialogResult; }
        }
	}
}
