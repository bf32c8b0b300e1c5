namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class EditLookAndFeelForm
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLookAndFeelForm));
            FontSizeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            SkinLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            button1 = new System.Windows.Forms.Button();
            galleryDropDown1 = new DevExpress.XtraBars.Ribbon.GalleryDropDown(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            label3 = new DevExpress.XtraEditors.LabelControl();
            label4 = new DevExpress.XtraEditors.LabelControl();
            label5 = new DevExpress.XtraEditors.LabelControl();
            textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FontSizeComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SkinLookUpEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)galleryDropDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // panelControlContent
            // 
            panelControlContent.Controls.Add(label5);
            panelControlContent.Controls.Add(textBox1);
            panelControlContent.Controls.Add(label3);
            panelControlContent.Controls.Add(FontSizeComboBox);
            panelControlContent.Controls.Add(label4);
            panelControlContent.Controls.Add(button1);
            panelControlContent.Controls.Add(SkinLookUpEdit);
            panelControlContent.Size = new System.Drawing.Size(335, 224);
            // 
            // panelControlButtons
            // 
            panelControlButtons.Location = new System.Drawing.Point(0, 224);
            panelControlButtons.Size = new System.Drawing.Size(335, 41);
            // 
            // FontSizeComboBox
            // 
            FontSizeComboBox.Location = new System.Drawing.Point(89, 68);
            FontSizeComboBox.Name = "FontSizeComboBox";
            FontSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            FontSizeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            FontSizeComboBox.Size = new System.Drawing.Size(121, 20);
            FontSizeComboBox.TabIndex = 80002;
            // 
            // SkinLookUpEdit
            // 
            SkinLookUpEdit.Location = new System.Drawing.Point(89, 125);
            SkinLookUpEdit.Name = "SkinLookUpEdit";
            SkinLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SkinLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            SkinLookUpEdit.Size = new System.Drawing.Size(121, 20);
            SkinLookUpEdit.TabIndex = 80003;
            SkinLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("skinLookUpEdit.Properties.Columns"), resources.GetString("skinLookUpEdit.Properties.Columns1")) });
            SkinLookUpEdit.Properties.NullText = resources.GetString("skinLookUpEdit.Properties.NullText");
            SkinLookUpEdit.Properties.ShowHeader = false;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(216, 125);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(33, 20);
            button1.TabIndex = 80004;
            button1.Text = "...";
            button1.UseVisualStyleBackColor = true;
            // 
            // galleryDropDown1
            // 
            galleryDropDown1.Manager = barManager1;
            galleryDropDown1.Name = "galleryDropDown1";
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(335, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 345);
            barDockControlBottom.Size = new System.Drawing.Size(335, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 345);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(335, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 345);
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(20, 71);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(44, 13);
            label3.TabIndex = 80014;
            label3.Text = "Font Size";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(45, 128);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(19, 13);
            label4.TabIndex = 80019;
            label4.Text = "Skin";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(25, 13);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(39, 13);
            label5.TabIndex = 80024;
            label5.Text = "User(s):";
            // 
            // textBox1
            // 
            textBox1.Location = new System.Drawing.Point(89, 10);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new System.Drawing.Size(121, 21);
            textBox1.TabIndex = 80025;
            // 
            // EditLookAndFeelForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(335, 345);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "EditLookAndFeelForm";
            Text = "Edit Look and feel";
            Controls.SetChildIndex(barDockControlTop, 0);
            Controls.SetChildIndex(barDockControlBottom, 0);
            Controls.SetChildIndex(barDockControlRight, 0);
            Controls.SetChildIndex(barDockControlLeft, 0);
            ((System.ComponentModel.ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).EndInit();
            ((System.ComponentModel.ISupportInitialize)FontSizeComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)SkinLookUpEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)galleryDropDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit FontSizeComboBox;
        private DevExpress.XtraEditors.LookUpEdit SkinLookUpEdit;
        private System.Windows.Forms.Button button1;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryDropDown1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private System.Windows.Forms.TextBox textBox1;
        private DevExpress.XtraEditors.LabelControl label5;
    }
}
