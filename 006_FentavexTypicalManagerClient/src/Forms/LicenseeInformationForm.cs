/*
 * Hosts a licensee information user control in an OK-only dialog. The form itself holds no data:
 * FillControls forwards to the embedded control, and the constructor only builds the layout.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;

#endregion

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class LicenseeInformationForm : BaseOKForm
    {
        #region Fields

        private IContainer components = null;
        private LicenseeInformationUC licenseeInformationUC1;

        #endregion Fields



        #region Constructors and Destructors (1)

        public LicenseeInformationForm() :
            base(TmForms.None_DontSave)
        {
            InitializeComponent();
        }
        #endregion Constructors and Destructors

        #region Methods

        // Public Methods (1) 

        public void FillControls()
        {
            // The constructor does not call this, so the embedded control stays empty until a
            // caller invokes it.
            licenseeInformationUC1.FillControls();
        }

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (1) 

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseeInformationForm));
            this.licenseeInformationUC1 = new LicenseeInformationUC();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = ((Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
            this.clientPanel.Appearance.BackColor2 = ((Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.licenseeInformationUC1);
            this.clientPanel.LookAndFeel.SkinName = "Black";
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Controls.SetChildIndex(this.licenseeInformationUC1, 0);
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // 
            // licenseeInformationUC1
            // 
            resources.ApplyResources(this.licenseeInformationUC1, "licenseeInformationUC1");
            this.licenseeInformationUC1.Caption = "";
            this.licenseeInformationUC1.FormTag = 0;
            this.licenseeInformationUC1.FunctionTag = 0;
            this.licenseeInformationUC1.Name = "licenseeInformationUC1";
            this.licenseeInformationUC1.Position = GuiSupport.Position.Left;
            // 
            // LicenseeInformationForm
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "LicenseeInformationForm";
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Methods
    }
}
