namespace Fentavex.TypicalManager.Client.Forms
{
    partial class MultiplyObjectTypeForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiplyObjectTypeForm));
            this.panelControlCounterPart = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonSetValues = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlCounter = new DevExpress.XtraEditors.LabelControl();
            this.spinEditCounter = new DevExpress.XtraEditors.SpinEdit();
            this.panelControlStep = new DevExpress.XtraEditors.PanelControl();
            this.textEditStartValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControlStartValue = new DevExpress.XtraEditors.LabelControl();
            this.textEditStepCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControlStepCount = new DevExpress.XtraEditors.LabelControl();
            this.panelControlCollection = new DevExpress.XtraEditors.PanelControl();
            this.panelControlEmptyRow = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCounterPart)).BeginInit();
            this.panelControlCounterPart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCounter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStep)).BeginInit();
            this.panelControlStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStepCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlEmptyRow)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.panelControlCollection);
            this.panelControlContent.Controls.Add(this.panelControlEmptyRow);
            this.panelControlContent.Controls.Add(this.panelControlStep);
            this.panelControlContent.Controls.Add(this.panelControlCounterPart);
            resources.ApplyResources(this.panelControlContent, "panelControlContent");
            // 
            // panelControlButtons
            // 
            resources.ApplyResources(this.panelControlButtons, "panelControlButtons");
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            resources.ApplyResources(this.ribbon, "ribbon");
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor")));
            this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.LookAndFeel.SkinName = "Black";
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // 
            // panelControlCounterPart
            // 
            this.panelControlCounterPart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlCounterPart.Controls.Add(this.simpleButtonSetValues);
            this.panelControlCounterPart.Controls.Add(this.labelControlCounter);
            this.panelControlCounterPart.Controls.Add(this.spinEditCounter);
            resources.ApplyResources(this.panelControlCounterPart, "panelControlCounterPart");
            this.panelControlCounterPart.Name = "panelControlCounterPart";
            // 
            // simpleButtonSetValues
            // 
            resources.ApplyResources(this.simpleButtonSetValues, "simpleButtonSetValues");
            this.simpleButtonSetValues.Name = "simpleButtonSetValues";
            this.simpleButtonSetValues.Click += new System.EventHandler(this.simpleButtonSetValues_Click);
            // 
            // labelControlCounter
            // 
            resources.ApplyResources(this.labelControlCounter, "labelControlCounter");
            this.labelControlCounter.Name = "labelControlCounter";
            // 
            // spinEditCounter
            // 
            resources.ApplyResources(this.spinEditCounter, "spinEditCounter");
            this.spinEditCounter.Name = "spinEditCounter";
            this.spinEditCounter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditCounter.Properties.IsFloatValue = false;
            this.spinEditCounter.Properties.Mask.EditMask = resources.GetString("spinEditCounter.Properties.Mask.EditMask");
            // 
            // panelControlStep
            // 
            this.panelControlStep.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlStep.Controls.Add(this.textEditStartValue);
            this.panelControlStep.Controls.Add(this.labelControlStartValue);
            this.panelControlStep.Controls.Add(this.textEditStepCount);
            this.panelControlStep.Controls.Add(this.labelControlStepCount);
            resources.ApplyResources(this.panelControlStep, "panelControlStep");
            this.panelControlStep.Name = "panelControlStep";
            // 
            // textEditStartValue
            // 
            resources.ApplyResources(this.textEditStartValue, "textEditStartValue");
            this.textEditStartValue.Name = "textEditStartValue";
            // 
            // labelControlStartValue
            // 
            resources.ApplyResources(this.labelControlStartValue, "labelControlStartValue");
            this.labelControlStartValue.Name = "labelControlStartValue";
            // 
            // textEditStepCount
            // 
            resources.ApplyResources(this.textEditStepCount, "textEditStepCount");
            this.textEditStepCount.Name = "textEditStepCount";
            this.textEditStepCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.textEditStepCount.Properties.Mask.EditMask = resources.GetString("textEditStepCount.Properties.Mask.EditMask");
            this.textEditStepCount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditStepCount.Properties.Mask.MaskType")));
            // 
            // labelControlStepCount
            // 
            resources.ApplyResources(this.labelControlStepCount, "labelControlStepCount");
            this.labelControlStepCount.Name = "labelControlStepCount";
            // 
            // panelControlCollection
            // 
            resources.ApplyResources(this.panelControlCollection, "panelControlCollection");
            this.panelControlCollection.Name = "panelControlCollection";
            // 
            // panelControlEmptyRow
            // 
            this.panelControlEmptyRow.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelControlEmptyRow, "panelControlEmptyRow");
            this.panelControlEmptyRow.Name = "panelControlEmptyRow";
            // 
            // MultiplyObjectTypeForm
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "MultiplyObjectTypeForm";
            this.Shown += new System.EventHandler(this.MultiplyObjectTypeForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCounterPart)).EndInit();
            this.panelControlCounterPart.ResumeLayout(false);
            this.panelControlCounterPart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCounter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStep)).EndInit();
            this.panelControlStep.ResumeLayout(false);
            this.panelControlStep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStepCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlEmptyRow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControlCounterPart;
        private DevExpress.XtraEditors.PanelControl panelControlCollection;
        private DevExpress.XtraEditors.SpinEdit spinEditCounter;
        private DevExpress.XtraEditors.LabelControl labelControlCounter;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetValues;
        private DevExpress.XtraEditors.TextEdit textEditStepCount;
        private DevExpress.XtraEditors.TextEdit textEditStartValue;
        private DevExpress.XtraEditors.LabelControl labelControlStepCount;
        private DevExpress.XtraEditors.LabelControl labelControlStartValue;
        private DevExpress.XtraEditors.PanelControl panelControlStep;
        private DevExpress.XtraEditors.PanelControl panelControlEmptyRow;
    }
}
