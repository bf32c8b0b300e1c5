namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class AddUserForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.sourceDatabaseTextBox = new DevExpress.XtraEditors.TextEdit();
            this.SourceDatabaseLabel = new DevExpress.XtraEditors.LabelControl();
            this.SourceUsertextBox = new DevExpress.XtraEditors.TextEdit();
            this.SourceUserLabel = new DevExpress.XtraEditors.LabelControl();
            this.DisplayNameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.DisplayNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.fUsernameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.UsernameLabel = new DevExpress.XtraEditors.LabelControl();
            this.passwordTextBox = new DevExpress.XtraEditors.TextEdit();
            this.PasswordLabel = new DevExpress.XtraEditors.LabelControl();
            this.DBCombobox = new System.Windows.Forms.ComboBox();
            this.DatabaseLabel = new DevExpress.XtraEditors.LabelControl();
            this.ComboBoxRoles = new System.Windows.Forms.ComboBox();
            this.RoleLabel = new DevExpress.XtraEditors.LabelControl();
            this.CheckBoxWindowsAuth = new System.Windows.Forms.CheckBox();
            this.CheckBoxEnableDisable = new System.Windows.Forms.CheckBox();
            this.SearchADuser = new System.Windows.Forms.LinkLabel();
            this.AddUserLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceDatabaseTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceUsertextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fUsernameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlContent
            // 
            this.panelControlContent.Controls.Add(this.AddUserLabel);
            this.panelControlContent.Controls.Add(this.flowLayoutPanel1);
            this.panelControlContent.Size = new System.Drawing.Size(305, 294);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Location = new System.Drawing.Point(0, 294);
            this.panelControlButtons.Size = new System.Drawing.Size(305, 41);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.sourceDatabaseTextBox);
            this.flowLayoutPanel1.Controls.Add(this.SourceDatabaseLabel);
            this.flowLayoutPanel1.Controls.Add(this.SourceUsertextBox);
            this.flowLayoutPanel1.Controls.Add(this.SourceUserLabel);
            this.flowLayoutPanel1.Controls.Add(this.DisplayNameTextBox);
            this.flowLayoutPanel1.Controls.Add(this.DisplayNameLabel);
            this.flowLayoutPanel1.Controls.Add(this.fUsernameTextBox);
            this.flowLayoutPanel1.Controls.Add(this.UsernameLabel);
            this.flowLayoutPanel1.Controls.Add(this.passwordTextBox);
            this.flowLayoutPanel1.Controls.Add(this.PasswordLabel);
            this.flowLayoutPanel1.Controls.Add(this.DBCombobox);
            this.flowLayoutPanel1.Controls.Add(this.DatabaseLabel);
            this.flowLayoutPanel1.Controls.Add(this.ComboBoxRoles);
            this.flowLayoutPanel1.Controls.Add(this.RoleLabel);
            this.flowLayoutPanel1.Controls.Add(this.CheckBoxWindowsAuth);
            this.flowLayoutPanel1.Controls.Add(this.CheckBoxEnableDisable);
            this.flowLayoutPanel1.Controls.Add(this.SearchADuser);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 40);
            this.flowLayoutPanel1.MaximumSize = new System.Drawing.Size(269, 248);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(269, 248);
            this.flowLayoutPanel1.TabIndex = 80012;
            // 
            // sourceDatabaseTextBox
            // 
            this.sourceDatabaseTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.sourceDatabaseTextBox.Location = new System.Drawing.Point(119, 3);
            this.sourceDatabaseTextBox.Name = "sourceDatabaseTextBox";
            this.sourceDatabaseTextBox.Properties.ReadOnly = true;
            this.sourceDatabaseTextBox.Size = new System.Drawing.Size(147, 20);
            this.sourceDatabaseTextBox.TabIndex = 80009;
            this.sourceDatabaseTextBox.Visible = false;
            // 
            // SourceDatabaseLabel
            // 
            this.SourceDatabaseLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.SourceDatabaseLabel, true);
            this.SourceDatabaseLabel.Location = new System.Drawing.Point(27, 6);
            this.SourceDatabaseLabel.Name = "SourceDatabaseLabel";
            this.SourceDatabaseLabel.Size = new System.Drawing.Size(86, 13);
            this.SourceDatabaseLabel.TabIndex = 80010;
            this.SourceDatabaseLabel.Text = "Source database:";
            this.SourceDatabaseLabel.Visible = false;
            // 
            // SourceUsertextBox
            // 
            this.SourceUsertextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SourceUsertextBox.Location = new System.Drawing.Point(119, 29);
            this.SourceUsertextBox.Name = "SourceUsertextBox";
            this.SourceUsertextBox.Properties.ReadOnly = true;
            this.SourceUsertextBox.Size = new System.Drawing.Size(147, 20);
            this.SourceUsertextBox.TabIndex = 80008;
            this.SourceUsertextBox.Visible = false;
            // 
            // SourceUserLabel
            // 
            this.SourceUserLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.SourceUserLabel, true);
            this.SourceUserLabel.Location = new System.Drawing.Point(51, 32);
            this.SourceUserLabel.Name = "SourceUserLabel";
            this.SourceUserLabel.Size = new System.Drawing.Size(62, 13);
            this.SourceUserLabel.TabIndex = 101;
            this.SourceUserLabel.Text = "Source User:";
            this.SourceUserLabel.Visible = false;
            // 
            // DisplayNameTextBox
            // 
            this.DisplayNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.DisplayNameTextBox.Location = new System.Drawing.Point(119, 55);
            this.DisplayNameTextBox.Name = "DisplayNameTextBox";
            this.DisplayNameTextBox.Size = new System.Drawing.Size(147, 20);
            this.DisplayNameTextBox.TabIndex = 102;
            this.DisplayNameTextBox.TabStop = false;
            // 
            // DisplayNameLabel
            // 
            this.DisplayNameLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.DisplayNameLabel, true);
            this.DisplayNameLabel.Location = new System.Drawing.Point(49, 58);
            this.DisplayNameLabel.Name = "DisplayNameLabel";
            this.DisplayNameLabel.Size = new System.Drawing.Size(64, 13);
            this.DisplayNameLabel.TabIndex = 80003;
            this.DisplayNameLabel.Text = "Display name";
            // 
            // fUsernameTextBox
            // 
            this.fUsernameTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fUsernameTextBox.Location = new System.Drawing.Point(119, 81);
            this.fUsernameTextBox.Name = "fUsernameTextBox";
            this.fUsernameTextBox.Size = new System.Drawing.Size(147, 20);
            this.fUsernameTextBox.TabIndex = 103;
            this.fUsernameTextBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // 
            // UsernameLabel
            // 
            this.UsernameLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.UsernameLabel, true);
            this.UsernameLabel.Location = new System.Drawing.Point(65, 84);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(48, 13);
            this.UsernameLabel.TabIndex = 80006;
            this.UsernameLabel.Text = "Username";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.passwordTextBox.Location = new System.Drawing.Point(119, 107);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Properties.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(147, 20);
            this.passwordTextBox.TabIndex = 104;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.PasswordLabel, true);
            this.PasswordLabel.Location = new System.Drawing.Point(67, 110);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(46, 13);
            this.PasswordLabel.TabIndex = 80005;
            this.PasswordLabel.Text = "Password";
            // 
            // DBCombobox
            // 
            this.DBCombobox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.DBCombobox.Location = new System.Drawing.Point(119, 133);
            this.DBCombobox.Name = "DBCombobox";
            this.DBCombobox.Size = new System.Drawing.Size(147, 21);
            this.DBCombobox.TabIndex = 105;
            this.DBCombobox.TabStop = false;
            this.DBCombobox.Visible = false;
            // 
            // DatabaseLabel
            // 
            this.DatabaseLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.DatabaseLabel, true);
            this.DatabaseLabel.Location = new System.Drawing.Point(10, 137);
            this.DatabaseLabel.Name = "DatabaseLabel";
            this.DatabaseLabel.Size = new System.Drawing.Size(103, 13);
            this.DatabaseLabel.TabIndex = 80001;
            this.DatabaseLabel.Text = "Destination database";
            this.DatabaseLabel.Visible = false;
            // 
            // ComboBoxRoles
            // 
            this.ComboBoxRoles.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ComboBoxRoles.Location = new System.Drawing.Point(119, 160);
            this.ComboBoxRoles.Name = "RoleComboBox";
            this.ComboBoxRoles.Size = new System.Drawing.Size(147, 21);
            this.ComboBoxRoles.TabIndex = 106;
            // 
            // RoleLabel
            // 
            this.RoleLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanel1.SetFlowBreak(this.RoleLabel, true);
            this.RoleLabel.Location = new System.Drawing.Point(92, 164);
            this.RoleLabel.Name = "RoleLabel";
            this.RoleLabel.Size = new System.Drawing.Size(21, 13);
            this.RoleLabel.TabIndex = 80004;
            this.RoleLabel.Text = "Role";
            // 
            // CheckBoxWindowsAuth
            // 
            this.CheckBoxWindowsAuth.AutoSize = true;
            this.CheckBoxWindowsAuth.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.flowLayoutPanel1.SetFlowBreak(this.CheckBoxWindowsAuth, true);
            this.CheckBoxWindowsAuth.Location = new System.Drawing.Point(155, 187);
            this.CheckBoxWindowsAuth.Name = "CreateWindowsAuth";
            this.CheckBoxWindowsAuth.Size = new System.Drawing.Size(111, 17);
            this.CheckBoxWindowsAuth.TabIndex = 107;
            this.CheckBoxWindowsAuth.Text = "Is Windows user?";
            this.CheckBoxWindowsAuth.UseVisualStyleBackColor = true;
            this.CheckBoxWindowsAuth.CheckedChanged += new System.EventHandler(this.CreateWindowsAuth_CheckedChanged);
            // 
            // CheckBoxEnableDisable
            // 
            this.CheckBoxEnableDisable.AutoSize = true;
            this.CheckBoxEnableDisable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CheckBoxEnableDisable.Checked = true;
            this.CheckBoxEnableDisable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.flowLayoutPanel1.SetFlowBreak(this.CheckBoxEnableDisable, true);
            this.CheckBoxEnableDisable.Location = new System.Drawing.Point(202, 210);
            this.CheckBoxEnableDisable.Name = "EnableDisable";
            this.CheckBoxEnableDisable.Size = new System.Drawing.Size(64, 17);
            this.CheckBoxEnableDisable.TabIndex = 108;
            this.CheckBoxEnableDisable.Text = "Enabled";
            this.CheckBoxEnableDisable.UseVisualStyleBackColor = true;
            // 
            // SearchADuser
            // 
            this.SearchADuser.AutoSize = true;
            this.SearchADuser.Location = new System.Drawing.Point(121, 230);
            this.SearchADuser.Name = "SearchADuser";
            this.SearchADuser.Size = new System.Drawing.Size(145, 13);
            this.SearchADuser.TabIndex = 109;
            this.SearchADuser.TabStop = true;
            this.SearchADuser.Text = "Search active directory user";
            this.SearchADuser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SearchADuser_LinkClicked);
            // 
            // AddUserLabel
            // 
            this.AddUserLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.AddUserLabel.Appearance.Options.UseFont = true;
            this.AddUserLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AddUserLabel.Location = new System.Drawing.Point(2, 2);
            this.AddUserLabel.Name = "AddUserLabel";
            this.AddUserLabel.Size = new System.Drawing.Size(105, 24);
            this.AddUserLabel.TabIndex = 80013;
            this.AddUserLabel.Text = "Create user";
            // 
            // AddUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(305, 415);
            this.Name = "AddUserForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Create user";
            this.Shown += new System.EventHandler(this.AddUserForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlContent)).EndInit();
            this.panelControlContent.ResumeLayout(false);
            this.panelControlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceDatabaseTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceUsertextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fUsernameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.TextEdit sourceDatabaseTextBox;
        private DevExpress.XtraEditors.LabelControl SourceDatabaseLabel;
        private DevExpress.XtraEditors.TextEdit SourceUsertextBox;
        private DevExpress.XtraEditors.LabelControl SourceUserLabel;
        private DevExpress.XtraEditors.TextEdit DisplayNameTextBox;
        private DevExpress.XtraEditors.LabelControl DisplayNameLabel;
        private DevExpress.XtraEditors.TextEdit fUsernameTextBox;
        private DevExpress.XtraEditors.LabelControl UsernameLabel;
        private DevExpress.XtraEditors.TextEdit passwordTextBox;
        private DevExpress.XtraEditors.LabelControl PasswordLabel;
        private System.Windows.Forms.ComboBox DBCombobox;
        private DevExpress.XtraEditors.LabelControl DatabaseLabel;
        private DevExpress.XtraEditors.LabelControl RoleLabel;
        private System.Windows.Forms.LinkLabel SearchADuser;
        private DevExpress.XtraEditors.LabelControl AddUserLabel;
    }
}
