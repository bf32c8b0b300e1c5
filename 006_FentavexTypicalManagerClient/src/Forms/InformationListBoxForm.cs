/*
 * Shows a caption, a header label and a list of strings in an OK/Cancel dialog. The constructor
 * builds the designer controls first and only then fills them, so the label and list box exist
 * before InitializeData writes to them.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Controllers.InformationListBoxForm;

namespace Fentavex.TypicalManager.Client.Forms
{
    public class InformationListBoxForm : BaseOKCancelForm, IInformationListBoxForm
    {
        #region Private Konstanten und Variablen
        private IContainer components = null;
        private ListBoxControl listBoxControlListData;
        private LabelControl labelControlHeaderText;
        #endregion

        #region Konstruktor

        public InformationListBoxForm(string formCaption, string headerText, IEnumerable<string> items)
        {
            InitializeComponent();
            InitializeData(formCaption, headerText, items);
        }
        #endregion

        #region Private Methoden

        private void InitializeData(string formCaption, string headerText, IEnumerable<string> items)
        {
            Caption = formCaption;
            labelControlHeaderText.Text = headerText;
            // Set after InitializeComponent, so this border style replaces whatever the designer
            // or base form chose.
            FormBorderStyle = FormBorderStyle.FixedSingle;

            // Items go into the list box one at a time in the order the sequence yields them.
            // Nothing here filters out duplicates.
            items.Foreach(item => listBoxControlListData.Items.Add(item));
        }
        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InformationListBoxForm));
            this.listBoxControlListData = new ListBoxControl();
            this.labelControlHeaderText = new LabelControl();
            ((ISupportInitialize)(this.panelControlContent)).BeginInit();
            ((ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((ISupportInitialize)(this.listBoxControlListData)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Size = new Size(581, 340);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new Point(0, 340);
            this.panelControlButtons.Size = new Size(581, 28);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ribbon.SearchEditItem.EditWidth = 150;
            this.ribbon.SearchEditItem.Id = -5000;
            this.ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Size = new Size(581, 58);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.labelControlHeaderText);
            this.clientPanel.Controls.Add(this.listBoxControlListData);
            this.clientPanel.Size = new Size(581, 368);
            this.clientPanel.Controls.SetChildIndex(this.panelControlButtons, 0);
            this.clientPanel.Controls.SetChildIndex(this.panelControlContent, 0);
            this.clientPanel.Controls.SetChildIndex(this.listBoxControlListData, 0);
            this.clientPanel.Controls.SetChildIndex(this.labelControlHeaderText, 0);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new Point(0, 426);
            this.ribbonStatusBar.Size = new Size(581, 24);
            this.ribbonStatusBar.Visible = false;
            // 
            // listBoxControlListData
            // 
            this.listBoxControlListData.HorizontalScrollbar = true;
            this.listBoxControlListData.Location = new Point(38, 55);
            this.listBoxControlListData.Name = "listBoxControlListData";
            this.listBoxControlListData.Size = new Size(513, 254);
            this.listBoxControlListData.TabIndex = 17;
            // 
            // labelControlHeaderText
            // 
            this.labelControlHeaderText.Location = new Point(38, 15);
            this.labelControlHeaderText.Name = "labelControlHeaderText";
            this.labelControlHeaderText.Size = new Size(0, 13);
            this.labelControlHeaderText.TabIndex = 18;
            // 
            // InformationListBoxForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "InformationListBoxForm";
            this.ClientSize = new Size(581, 450);
            this.IconOptions.Icon = ((Icon)(resources.GetObject("InformationListBoxForm.IconOptions.Icon")));
            this.IconOptions.Image = ((Image)(resources.GetObject("InformationListBoxForm.IconOptions.Image")));
            this.Name = "InformationListBoxForm";
            this.Text = "InformationListBoxForm";
            ((ISupportInitialize)(this.panelControlContent)).EndInit();
            ((ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((ISupportInitialize)(this.listBoxControlListData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
