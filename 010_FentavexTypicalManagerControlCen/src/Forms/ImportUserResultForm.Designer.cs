namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class ImportUserResultForm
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
            if (disposing && (components != null))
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
            baseGridUC1 = new Fentavex.TypicalManager.ControlCenter.Client.UserControls.BaseGridUC();
            ((System.ComponentModel.ISupportInitialize)(panelControlContent)).BeginInit();
            panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControlButtons)).BeginInit();
            SuspendLayout();
            // 
            // panelControlContent
            // 
            panelControlContent.Controls.Add(baseGridUC1);
            panelControlContent.Size = new System.Drawing.Size(546, 473);
            // 
            // panelControlButtons
            // 
            panelControlButtons.Location = new System.Drawing.Point(0, 473);
            panelControlButtons.Size = new System.Drawing.Size(546, 41);
            // 
            // baseGridUC1
            // 
            baseGridUC1.Location = new System.Drawing.Point(12, 24);
            baseGridUC1.MultiSelect = false;
            baseGridUC1.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            baseGridUC1.Name = "baseGridUC1";
            baseGridUC1.PopUpMenu = null;
            baseGridUC1.Size = new System.Drawing.Size(546, 485);
            baseGridUC1.TabIndex = 80001;
            // 
            // ImportUserResultForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(546, 594);
            Name = "ImportUserResultForm";
            Text = "Import Users Result";
            ((System.ComponentModel.ISupportInitialize)(panelControlContent)).EndInit();
            panelControlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControlButtons)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Fentavex.TypicalManager.ControlCenter.Client.UserControls.BaseGridUC baseGridUC1;
    }
}
