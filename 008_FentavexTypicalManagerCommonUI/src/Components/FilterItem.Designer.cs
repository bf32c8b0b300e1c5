namespace Fentavex.TypicalManager.Common.UI.Components
{
    partial class FilterItem
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelControlColor = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxFilter = new System.Windows.Forms.CheckBox();
            this.labelFilterText = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.Location = new System.Drawing.Point(27, 4);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(37, 13);
            this.labelCaption.TabIndex = 13;
            this.labelCaption.Text = "Caption";
            // 
            // labelControlColor
            // 
            this.labelControlColor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlColor.Location = new System.Drawing.Point(3, 3);
            this.labelControlColor.Name = "labelControlColor";
            this.labelControlColor.Size = new System.Drawing.Size(17, 15);
            this.labelControlColor.TabIndex = 12;
            this.labelControlColor.Text = "     ";
            // 
            // checkBoxFilter
            // 
            this.checkBoxFilter.AutoSize = true;
            this.checkBoxFilter.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxFilter.Location = new System.Drawing.Point(7, 23);
            this.checkBoxFilter.Name = "checkBoxFilter";
            this.checkBoxFilter.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFilter.TabIndex = 14;
            this.checkBoxFilter.UseVisualStyleBackColor = false;
            // 
            // labelFilterText
            // 
            this.labelFilterText.Location = new System.Drawing.Point(28, 23);
            this.labelFilterText.Name = "labelFilterText";
            this.labelFilterText.Size = new System.Drawing.Size(37, 13);
            this.labelFilterText.TabIndex = 15;
            this.labelFilterText.Text = "Caption";
            // 
            // FilterItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add(this.labelFilterText);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.labelControlColor);
            this.Controls.Add(this.checkBoxFilter);
            this.Name = "FilterItem";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.Size = new System.Drawing.Size(107, 43);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelCaption;
        private DevExpress.XtraEditors.LabelControl labelControlColor;
        private System.Windows.Forms.CheckBox checkBoxFilter;
        private DevExpress.XtraEditors.LabelControl labelFilterText;
    }
}
