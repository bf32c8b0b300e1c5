using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;

namespace Fentavex.TypicalManager.Client.Forms
{
    partial class DivideResultsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        DevExpress.XtraEditors.ListBoxControl PanelsFailedListBox;
        System.Windows.Forms.Label PanelsNoIoLabel;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label NumberOfPanelsSucceedLabel;
        System.Windows.Forms.Label NumberOfPanelsWithoutIo;
        private Label panelsSucceedLabel;
        private Label NumberOfPanelsFailedLabel;
        private Label panelsTotalLabel;
        private Label NumberOfTotalPanelsLabel;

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
            this.PanelsFailedListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.PanelsNoIoLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.NumberOfPanelsSucceedLabel = new System.Windows.Forms.Label();
            this.NumberOfPanelsWithoutIo = new System.Windows.Forms.Label();
            this.panelsSucceedLabel = new System.Windows.Forms.Label();
            this.NumberOfPanelsFailedLabel = new System.Windows.Forms.Label();
            this.panelsTotalLabel = new System.Windows.Forms.Label();
            this.NumberOfTotalPanelsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelsFailedListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(318, 5);
            this.simpleButtonOK.Click += new System.EventHandler(this.SimpleButtonOK_Click);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ribbon.Size = new System.Drawing.Size(730, 49);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.AutoSize = true;
            this.clientPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.NumberOfTotalPanelsLabel);
            this.clientPanel.Controls.Add(this.panelsTotalLabel);
            this.clientPanel.Controls.Add(this.NumberOfPanelsFailedLabel);
            this.clientPanel.Controls.Add(this.PanelsFailedListBox);
            this.clientPanel.Controls.Add(this.panelsSucceedLabel);
            this.clientPanel.Controls.Add(this.PanelsNoIoLabel);
            this.clientPanel.Controls.Add(this.label3);
            this.clientPanel.Controls.Add(this.NumberOfPanelsWithoutIo);
            this.clientPanel.Controls.Add(this.NumberOfPanelsSucceedLabel);
            this.clientPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.clientPanel.Size = new System.Drawing.Size(200, 180);
            this.clientPanel.Controls.SetChildIndex(this.NumberOfPanelsSucceedLabel, 0);
            this.clientPanel.Controls.SetChildIndex(this.NumberOfPanelsWithoutIo, 0);
            this.clientPanel.Controls.SetChildIndex(this.label3, 0);
            this.clientPanel.Controls.SetChildIndex(this.PanelsNoIoLabel, 0);
            this.clientPanel.Controls.SetChildIndex(this.panelsSucceedLabel, 0);
            this.clientPanel.Controls.SetChildIndex(this.PanelsFailedListBox, 0);
            this.clientPanel.Controls.SetChildIndex(this.NumberOfPanelsFailedLabel, 0);
            this.clientPanel.Controls.SetChildIndex(this.panelsTotalLabel, 0);
            this.clientPanel.Controls.SetChildIndex(this.NumberOfTotalPanelsLabel, 0);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 289);
            this.ribbonStatusBar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ribbonStatusBar.Size = new System.Drawing.Size(730, 31);
            // 
            // PanelsFailedListBox
            // 
            this.PanelsFailedListBox.ItemAutoHeight = true;
            this.PanelsFailedListBox.Location = new System.Drawing.Point(38, 95);
            this.PanelsFailedListBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PanelsFailedListBox.Name = "PanelsFailedListBox";
            this.PanelsFailedListBox.Size = new System.Drawing.Size(400, 140);
            this.PanelsFailedListBox.TabIndex = 0;
            // 
            // PanelsNoIoLabel
            // 
            this.PanelsNoIoLabel.AutoSize = true;
            this.PanelsNoIoLabel.Location = new System.Drawing.Point(38, 55);
            this.PanelsNoIoLabel.Name = "PanelsNoIoLabel";
            this.PanelsNoIoLabel.Size = new System.Drawing.Size(68, 13);
            this.PanelsNoIoLabel.TabIndex = 2;
            this.PanelsNoIoLabel.Text = "Without I/O:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Failed:";
            // 
            // NumberOfPanelsSucceedLabel
            // 
            this.NumberOfPanelsSucceedLabel.AutoSize = true;
            this.NumberOfPanelsSucceedLabel.Location = new System.Drawing.Point(118, 35);
            this.NumberOfPanelsSucceedLabel.Name = "NumberOfPanelsSucceedLabel";
            this.NumberOfPanelsSucceedLabel.Size = new System.Drawing.Size(17, 13);
            this.NumberOfPanelsSucceedLabel.TabIndex = 4;
            this.NumberOfPanelsSucceedLabel.Text = "-1";
            // 
            // NumberOfPanelsWithoutIo
            // 
            this.NumberOfPanelsWithoutIo.AutoSize = true;
            this.NumberOfPanelsWithoutIo.Location = new System.Drawing.Point(118, 55);
            this.NumberOfPanelsWithoutIo.Name = "NumberOfPanelsWithoutIo";
            this.NumberOfPanelsWithoutIo.Size = new System.Drawing.Size(17, 13);
            this.NumberOfPanelsWithoutIo.TabIndex = 5;
            this.NumberOfPanelsWithoutIo.Text = "-1";
            // 
            // panelsSucceedLabel
            // 
            this.panelsSucceedLabel.AutoSize = true;
            this.panelsSucceedLabel.Location = new System.Drawing.Point(38, 35);
            this.panelsSucceedLabel.Name = "panelsSucceedLabel";
            this.panelsSucceedLabel.Size = new System.Drawing.Size(63, 13);
            this.panelsSucceedLabel.TabIndex = 17;
            this.panelsSucceedLabel.Text = "Succeeded:";
            // 
            // NumberOfPanelsFailedLabel
            // 
            this.NumberOfPanelsFailedLabel.AutoSize = true;
            this.NumberOfPanelsFailedLabel.Location = new System.Drawing.Point(118, 75);
            this.NumberOfPanelsFailedLabel.Name = "NumberOfPanelsFailedLabel";
            this.NumberOfPanelsFailedLabel.Size = new System.Drawing.Size(17, 13);
            this.NumberOfPanelsFailedLabel.TabIndex = 18;
            this.NumberOfPanelsFailedLabel.Text = "-1";
            // 
            // panelsTotalLabel
            // 
            this.panelsTotalLabel.AutoSize = true;
            this.panelsTotalLabel.Location = new System.Drawing.Point(38, 15);
            this.panelsTotalLabel.Name = "panelsTotalLabel";
            this.panelsTotalLabel.Size = new System.Drawing.Size(79, 13);
            this.panelsTotalLabel.TabIndex = 19;
            this.panelsTotalLabel.Text = "Total panels:";
            // 
            // NumberOfTotalPanelsLabel
            // 
            this.NumberOfTotalPanelsLabel.AutoSize = true;
            this.NumberOfTotalPanelsLabel.Location = new System.Drawing.Point(118, 15);
            this.NumberOfTotalPanelsLabel.Name = "NumberOfTotalPanelsLabel";
            this.NumberOfTotalPanelsLabel.Size = new System.Drawing.Size(19, 13);
            this.NumberOfTotalPanelsLabel.TabIndex = 20;
            this.NumberOfTotalPanelsLabel.Text = "-1";
            // 
            // DivideResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Caption = "I/O divided to panels";
            this.ClientSize = new System.Drawing.Size(730, 320);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "DivideResultsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "I/O divided to panels";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelsFailedListBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
