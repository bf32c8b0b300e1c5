namespace Fentavex.TypicalManager.Client.Forms.AttributeDefinition
{
    partial class AttributeDefinitionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeDefinitionForm));
            this.baseTablePanel = new Fentavex.TypicalManager.Client.Utils.FentavexTablePanel();
            this.commentLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseTablePanel)).BeginInit();
            this.baseTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ribbon.OptionsMenuMinWidth = 449;
            this.ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ribbon.SearchEditItem.EditWidth = 150;
            this.ribbon.SearchEditItem.Id = -5000;
            this.ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Size = new System.Drawing.Size(658, 58);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.AutoSize = true;
            this.clientPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clientPanel.Controls.Add(this.baseTablePanel);
            this.clientPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clientPanel.Size = new System.Drawing.Size(658, 582);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 640);
            this.ribbonStatusBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbonStatusBar.Size = new System.Drawing.Size(658, 24);
            // 
            // baseTablePanel
            // 
            this.baseTablePanel.AutoSize = true;
            this.baseTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.baseTablePanel.Controls.Add(this.commentLabel);
            this.baseTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseTablePanel.Location = new System.Drawing.Point(0, 0);
            this.baseTablePanel.Name = "baseTablePanel";
            this.baseTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F, false),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 275F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 200F)});
            this.baseTablePanel.Size = new System.Drawing.Size(658, 582);
            this.baseTablePanel.TabIndex = 0;
            // 
            // commentLabel
            // 
            this.baseTablePanel.SetColumn(this.commentLabel, 1);
            this.commentLabel.Location = new System.Drawing.Point(23, 3);
            this.commentLabel.Name = "commentLabel";
            this.baseTablePanel.SetRow(this.commentLabel, 0);
            this.commentLabel.Size = new System.Drawing.Size(0, 13);
            this.commentLabel.TabIndex = 0;
            this.commentLabel.Visible = false;
            // 
            // AttributeDefinitionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Caption = "AttributeDefinitionForm";
            this.ClientSize = new System.Drawing.Size(658, 664);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("AttributeDefinitionForm.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("AttributeDefinitionForm.IconOptions.Image")));
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.MaximumSize = new System.Drawing.Size(662, 666);
            this.Name = "AttributeDefinitionForm";
            this.Text = "AttributeDefinitionForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseTablePanel)).EndInit();
            this.baseTablePanel.ResumeLayout(false);
            this.baseTablePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Fentavex.TypicalManager.Client.Utils.FentavexTablePanel baseTablePanel;
        private DevExpress.XtraEditors.LabelControl commentLabel;
    }
}
