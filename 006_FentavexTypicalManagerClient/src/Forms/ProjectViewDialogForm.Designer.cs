using System.Drawing.Drawing2D;

namespace Fentavex.TypicalManager.Client.Forms;
partial class ProjectViewDialogForm
{
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectViewDialogForm));
            this.labelText = new DevExpress.XtraEditors.LabelControl();
            this.lableImage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.labelText);
            this.clientPanel.Controls.Add(this.lableImage);
            this.clientPanel.Location = new System.Drawing.Point(0, 32);
            this.clientPanel.Size = new System.Drawing.Size(312, 110);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 142);
            this.ribbonStatusBar.Size = new System.Drawing.Size(312, 24);
            this.ribbonStatusBar.Visible = false;
            // 
            // lableImage
            // 
            this.lableImage.Location = new System.Drawing.Point(40, 24);
            this.lableImage.Name = "lableImage";
            this.lableImage.Size = new System.Drawing.Size(0, 13);
            this.lableImage.TabIndex = 0;

            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(96, 33);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(103, 13);
            this.labelText.TabIndex = 1;
            this.labelText.Text = "Placeholder label text";
            // 
            // ProjectViewDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Message";
            this.ClientSize = new System.Drawing.Size(312, 166);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ProjectViewDialogForm.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("ProjectViewDialogForm.IconOptions.Image")));
            this.Name = "ProjectViewDialogForm";
            this.Text = "Message";
            this.Controls.SetChildIndex(this.ribbonStatusBar, 0);
            this.Controls.SetChildIndex(this.clientPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

    #endregion
}
