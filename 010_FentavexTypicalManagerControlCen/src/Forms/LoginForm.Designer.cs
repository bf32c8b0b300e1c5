namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    partial class LoginForm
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
            this.components = new System.ComponentModel.Container();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanelButtons = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanelClient = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.labelControlUsername = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlServer = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlApplicationStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBuild = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditAuthenticationMode = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DXErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthenticationMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Size = new System.Drawing.Size(450, 49);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ClientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.ClientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.ClientPanel.Appearance.Options.UseBackColor = true;
            this.ClientPanel.Controls.Add(this.tableLayoutPanelClient);
            this.ClientPanel.Controls.Add(this.panelControlButtons);
            this.ClientPanel.Size = new System.Drawing.Size(450, 319);
            // 
            // RibbonStatusBar
            // 
            this.RibbonStatusBar.Location = new System.Drawing.Point(0, 368);
            this.RibbonStatusBar.Size = new System.Drawing.Size(450, 31);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.tableLayoutPanelButtons);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 272);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(450, 36);
            this.panelControlButtons.TabIndex = 0;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.ColumnCount = 5;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelButtons.Controls.Add(this.simpleButtonOK, 2, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.simpleButtonCancel, 3, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 2;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(446, 43);
            this.tableLayoutPanelButtons.TabIndex = 0;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButtonOK.Location = new System.Drawing.Point(268, 3);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 1;
            this.simpleButtonOK.Text = "&OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.SimpleButtonOK_Click);
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonOK, 2);
            this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButtonCancel.Location = new System.Drawing.Point(359, 3);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonCancel.TabIndex = 2;
            this.simpleButtonCancel.Text = "&Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonCancel, 2);
            this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            // 
            // tableLayoutPanelClient
            // 
            this.tableLayoutPanelClient.BackgroundImage = global::Fentavex.TypicalManager.ControlCenter.Client.Properties.Resources.SplashImage;
            this.tableLayoutPanelClient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanelClient.ColumnCount = 4;
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelClient.Controls.Add(this.labelControlUsername, 1, 3);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlAuthentication, 1, 1);
            this.tableLayoutPanelClient.Controls.Add(this.textEditUserName, 2, 3);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlServer, 1, 2);
            this.tableLayoutPanelClient.Controls.Add(this.comboBoxEditServer, 2, 2);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlPassword, 1, 4);
            this.tableLayoutPanelClient.Controls.Add(this.textEditPassword, 2, 4);
            this.tableLayoutPanelClient.Controls.Add(this.comboBoxEditAuthenticationMode, 2, 1);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlApplicationStatus, 2, 6);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlVersion, 2, 7);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlBuild, 2, 8);
            this.tableLayoutPanelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelClient.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelClient.Name = "tableLayoutPanelClient";
            this.tableLayoutPanelClient.RowCount = 7;
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelClient.Size = new System.Drawing.Size(440, 306);
            this.tableLayoutPanelClient.TabIndex = 2;
            // 
            // labelControlUsername
            // 
            this.labelControlUsername.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlUsername.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlUsername.Appearance.Options.UseForeColor = true;
            this.labelControlUsername.Location = new System.Drawing.Point(202, 79);
            this.labelControlUsername.Name = "labelControlUsername";
            this.labelControlUsername.Size = new System.Drawing.Size(51, 13);
            this.labelControlUsername.TabIndex = 5;
            this.labelControlUsername.Text = "User name";
            // 
            // labelControlAuthentication
            // 
            this.labelControlAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlAuthentication.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlAuthentication.Appearance.Options.UseForeColor = true;
            this.labelControlAuthentication.Location = new System.Drawing.Point(184, 129);
            this.labelControlAuthentication.Name = "labelControlAuthentication";
            this.labelControlAuthentication.Size = new System.Drawing.Size(70, 13);
            this.labelControlAuthentication.TabIndex = 6;
            this.labelControlAuthentication.Text = "Authentication";
            // 
            // textEditUserName
            // 
            this.textEditUserName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.textEditUserName.Location = new System.Drawing.Point(259, 79);
            this.textEditUserName.Name = "textEditUserName";
            this.textEditUserName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEditUserName.Size = new System.Drawing.Size(162, 20);
            this.textEditUserName.TabIndex = 0;
            this.textEditUserName.Tag = "";
            // 
            // labelControlServer
            // 
            this.labelControlServer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlServer.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlServer.Appearance.Options.UseForeColor = true;
            this.labelControlServer.Location = new System.Drawing.Point(199, 154);
            this.labelControlServer.Name = "labelControlServer";
            this.labelControlServer.Size = new System.Drawing.Size(54, 13);
            this.labelControlServer.TabIndex = 7;
            this.labelControlServer.Text = "Server";
            // 
            // comboBoxEditServer
            // 
            this.comboBoxEditServer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxEditServer.Location = new System.Drawing.Point(259, 154);
            this.comboBoxEditServer.MenuManager = this.RibbonControl;
            this.comboBoxEditServer.Name = "comboBoxEditServer";
            this.comboBoxEditServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditServer.Properties.PopupSizeable = true;
            this.comboBoxEditServer.Size = new System.Drawing.Size(162, 20);
            this.comboBoxEditServer.TabIndex = 3;
            this.comboBoxEditServer.Properties.AutoComplete = false;
            // 
            // labelControlApplicationStatus
            // 
            this.labelControlApplicationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlApplicationStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlApplicationStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(21, 159, 199);
            this.labelControlApplicationStatus.Appearance.Options.UseFont = true;
            this.labelControlApplicationStatus.Appearance.Options.UseForeColor = true;
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlApplicationStatus, 2);
            this.labelControlApplicationStatus.Location = new System.Drawing.Point(435, 245);
            this.labelControlApplicationStatus.Margin = new System.Windows.Forms.Padding(3, 3, 5, 5);
            this.labelControlApplicationStatus.Name = "labelControlApplicationStatus";
            this.labelControlApplicationStatus.Size = new System.Drawing.Size(0, 16);
            this.labelControlApplicationStatus.TabIndex = 16;
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlVersion.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlVersion, 2);
            this.labelControlVersion.Name = "labelControlVersion";
            // 
            // labelControlBuild
            // 
            this.labelControlBuild.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlBuild, 2);
            this.labelControlBuild.Name = "labelControlBuild";
            // 
            // labelControlPassword
            // 
            this.labelControlPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlPassword.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlPassword.Appearance.Options.UseForeColor = true;
            this.labelControlPassword.Location = new System.Drawing.Point(207, 104);
            this.labelControlPassword.Name = "labelControlPassword";
            this.labelControlPassword.Size = new System.Drawing.Size(46, 13);
            this.labelControlPassword.TabIndex = 13;
            this.labelControlPassword.Text = "Password";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditPassword.Location = new System.Drawing.Point(259, 104);
            this.textEditPassword.MenuManager = this.RibbonControl;
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(162, 20);
            this.textEditPassword.TabIndex = 1;
            // 
            // comboBoxEditAuthenticationMode
            // 
            this.comboBoxEditAuthenticationMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEditAuthenticationMode.Location = new System.Drawing.Point(259, 129);
            this.comboBoxEditAuthenticationMode.MenuManager = this.RibbonControl;
            this.comboBoxEditAuthenticationMode.Name = "comboBoxEditAuthenticationMode";
            this.comboBoxEditAuthenticationMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAuthenticationMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAuthenticationMode.Size = new System.Drawing.Size(162, 20);
            this.comboBoxEditAuthenticationMode.TabIndex = 2;
            // 
            // LoginForm
            // 
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.AcceptButton = this.simpleButtonOK;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(450, 399);
            this.MaximumSize = new System.Drawing.Size(460, 400);
            this.MinimumSize = new System.Drawing.Size(460, 400);
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DXErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelClient.ResumeLayout(false);
            this.tableLayoutPanelClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthenticationMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanelButtons;
        private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanelClient;
        private DevExpress.XtraEditors.LabelControl labelControlUsername;
        private DevExpress.XtraEditors.LabelControl labelControlAuthentication;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private DevExpress.XtraEditors.LabelControl labelControlServer;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditServer;
        private DevExpress.XtraEditors.LabelControl labelControlApplicationStatus;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl labelControlBuild;
        private DevExpress.XtraEditors.LabelControl labelControlPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthenticationMode;
    }
}
