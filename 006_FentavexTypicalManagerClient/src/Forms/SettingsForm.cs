/*
 * Two-pane settings dialog: a navigation control fills the left pane of a split container and the
 * selected settings page fills the right. The navigation is set in the constructor and can be
 * swapped with SetNavigation, while SetContentPart replaces the right pane and remembers that page
 * so OK can save it. Both user controls must derive from Control because they are cast before
 * being added.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class SettingsForm : BaseOKCancelForm
    {
        private IBaseUC fContentPartUC;
        private IContainer components;
        private SplitContainerControl splitContainerControlSettings;

        public SettingsForm(BaseUC navigationUC, string formCaption)
            : base(TmForms.SettingsForm)
        {
            InitializeComponent();
            SetNavigation(navigationUC);
            Text = formCaption;
        }

        public void SetNavigation(IBaseUC navigationUC)
        {
            // Clearing first keeps exactly one navigation control in the pane.
            splitContainerControlSettings.Panel1.Controls.Clear();
            splitContainerControlSettings.Panel1.Controls.Add((Control)navigationUC);
        }

        public void SetContentPart(IBaseUC contentPartUC)
        {
            // Kept so ButtonOKClick knows which page to save; only the latest page is held.
            fContentPartUC = contentPartUC;
            splitContainerControlSettings.Panel2.Controls.Clear();
            splitContainerControlSettings.Panel2.Controls.Add((Control)contentPartUC);
        }

        /// <summary>
        /// Saves the current page only if it is editable, and before the base OK handling; with no
        /// page set, only the base handling runs.
        /// </summary>
        protected override void ButtonOKClick()
        {
            (fContentPartUC as IEditableBaseUC)?.SaveModifications();
            base.ButtonOKClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            splitContainerControlSettings = new SplitContainerControl();
            ((ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            ((ISupportInitialize)clientPanel).BeginInit();
            clientPanel.SuspendLayout();
            ((ISupportInitialize)dxErrorProviderBase).BeginInit();
            ((ISupportInitialize)splitContainerControlSettings).BeginInit();
            splitContainerControlSettings.SuspendLayout();
            SuspendLayout();
            // 
            // panelControlContent
            // 
            panelControlContent.Controls.Add(splitContainerControlSettings);
            panelControlContent.Size = new Size(967, 335);
            // 
            // panelControlButtons
            // 
            panelControlButtons.Size = new Size(967, 41);
            // 
            // ribbon
            // 
            ribbon.Size = new Size(967, 48);
            // 
            // clientPanel
            // 
            clientPanel.Size = new Size(967, 376);
            // 
            // ribbonStatusBar
            // 
            ribbonStatusBar.Size = new Size(967, 25);
            // 
            // splitContainerControlSettings
            // 
            splitContainerControlSettings.Dock = DockStyle.Fill;
            splitContainerControlSettings.Location = new Point(2, 2);
            splitContainerControlSettings.Name = "splitContainerControlSettings";
            splitContainerControlSettings.Panel1.Text = "PanelNavigation";
            splitContainerControlSettings.Panel2.Text = "PanelContentSettings";
            splitContainerControlSettings.Size = new Size(963, 331);
            splitContainerControlSettings.SplitterPosition = 202;
            splitContainerControlSettings.TabIndex = 0;
            // 
            // SettingsForm
            // 
            ClientSize = new Size(967, 449);
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            Name = "SettingsForm";
            Text = "Settings";
            ((ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            ((ISupportInitialize)panelControlButtons).EndInit();
            ((ISupportInitialize)clientPanel).EndInit();
            clientPanel.ResumeLayout(false);
            ((ISupportInitialize)dxErrorProviderBase).EndInit();
            ((ISupportInitialize)splitContainerControlSettings).EndInit();
            splitContainerControlSettings.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
