using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.UserControls.AttributeDefinition
{
	partial class AttributeDefinitionTypeUC
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.AttributeDefinitionTypeGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.AttributeDefinitionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.AttributeDefinitionTypeGroupControl)).BeginInit();
			this.AttributeDefinitionTypeGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AttributeDefinitionRadioGroup.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// AttributeDefinitionTypeGroupControl
			// 
			this.AttributeDefinitionTypeGroupControl.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.AttributeDefinitionTypeGroupControl.Appearance.Options.UseBackColor = true;
			this.AttributeDefinitionTypeGroupControl.Controls.Add(this.AttributeDefinitionRadioGroup);
			this.AttributeDefinitionTypeGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AttributeDefinitionTypeGroupControl.Location = new System.Drawing.Point(0, 0);
			this.AttributeDefinitionTypeGroupControl.Name = "AttributeDefinitionTypeGroupControl";
			this.AttributeDefinitionTypeGroupControl.Size = new System.Drawing.Size(275, 270);
			this.AttributeDefinitionTypeGroupControl.TabIndex = 0;
			this.AttributeDefinitionTypeGroupControl.Text = "Type";
			// 
			// AttributeDefinitionRadioGroup
			// 
			this.AttributeDefinitionRadioGroup.Location = new System.Drawing.Point(0, 24);
			this.AttributeDefinitionRadioGroup.Name = "AttributeDefinitionRadioGroup";
			this.AttributeDefinitionRadioGroup.Properties.AllowMouseWheel = false;
			this.AttributeDefinitionRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.AttributeDefinitionRadioGroup.Properties.Appearance.Options.UseBackColor = true;
			this.AttributeDefinitionRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.AttributeDefinitionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Text", true, AttributeMainType.Text, "AttributeDefinitionTextTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Numeric", true, AttributeMainType.Numeric, "AttributeDefinitionNumericTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Choice (true/false)", true, AttributeMainType.Choice, "AttributeDefinitionChoiceTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Article", true, AttributeMainType.Article, "AttributeDefinitionArticleTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Selection list", true, AttributeMainType.SelectionList, "AttributeDefinitionSelectionListTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Unique identifier", true, AttributeMainType.UniqueIdentifier, "AttributeDefinitionUniqueIdentifierTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Count", true, AttributeMainType.Count, "AttributeDefinitionCountTypeRadioButton"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Take over", true, AttributeMainType.TakeOver, "AttributeDefinitionTakeOverTypeRadioButton")});
			this.AttributeDefinitionRadioGroup.Size = new System.Drawing.Size(250, 241);
			this.AttributeDefinitionRadioGroup.TabIndex = 0;
			this.AttributeDefinitionRadioGroup.SelectedIndexChanged += new System.EventHandler(this.AttributeMainTypeChanged);
			// 
			// AttributeDefinitionTypeUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.AttributeDefinitionTypeGroupControl);
			this.Name = "AttributeDefinitionTypeUC";
			this.Size = new System.Drawing.Size(275, 270);
			((System.ComponentModel.ISupportInitialize)(this.AttributeDefinitionTypeGroupControl)).EndInit();
			this.AttributeDefinitionTypeGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AttributeDefinitionRadioGroup.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.GroupControl AttributeDefinitionTypeGroupControl;
		private DevExpress.XtraEditors.RadioGroup AttributeDefinitionRadioGroup;
	}
}
