namespace Fentavex.TypicalManager.Client.UserControls
{
    partial class CompanyStandardArticleSettingsUC
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyStandardArticleSettingsUC));
            this.groupControlArticle = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupArticleSource = new DevExpress.XtraEditors.RadioGroup();
            this.labelControlDocumentDirectory = new DevExpress.XtraEditors.LabelControl();
            this.groupControlBeeFinity = new DevExpress.XtraEditors.GroupControl();
            this.lookUpEditLanguage = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlContentLanguages = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonReset = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonValidateApiKey = new DevExpress.XtraEditors.SimpleButton();
            this.textEditApi = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControlApiKey = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompanyName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompany = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProviderBase = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlArticle)).BeginInit();
            this.groupControlArticle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlBeeFinity)).BeginInit();
            this.groupControlBeeFinity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditApi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlArticle
            // 
            resources.ApplyResources(this.groupControlArticle, "groupControlArticle");
            this.groupControlArticle.Controls.Add(this.radioGroupArticleSource);
            this.groupControlArticle.Controls.Add(this.labelControlDocumentDirectory);
            this.groupControlArticle.Name = "groupControlArticle";
            // 
            // radioGroupArticleSource
            // 
            this.radioGroupArticleSource.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.radioGroupArticleSource, "radioGroupArticleSource");
            this.radioGroupArticleSource.Name = "radioGroupArticleSource";
            this.radioGroupArticleSource.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupArticleSource.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupArticleSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // labelControlDocumentDirectory
            // 
            resources.ApplyResources(this.labelControlDocumentDirectory, "labelControlDocumentDirectory");
            this.labelControlDocumentDirectory.Name = "labelControlDocumentDirectory";
            // 
            // groupControlBeeFinity
            // 
            resources.ApplyResources(this.groupControlBeeFinity, "groupControlBeeFinity");
            this.groupControlBeeFinity.Controls.Add(this.lookUpEditLanguage);
            this.groupControlBeeFinity.Controls.Add(this.labelControlContentLanguages);
            this.groupControlBeeFinity.Controls.Add(this.simpleButtonReset);
            this.groupControlBeeFinity.Controls.Add(this.simpleButtonValidateApiKey);
            this.groupControlBeeFinity.Controls.Add(this.textEditApi);
            this.groupControlBeeFinity.Controls.Add(this.labelControlApiKey);
            this.groupControlBeeFinity.Controls.Add(this.labelControlCompanyName);
            this.groupControlBeeFinity.Controls.Add(this.labelControlCompany);
            this.groupControlBeeFinity.Name = "groupControlBeeFinity";
            // 
            // lookUpEditLanguage
            // 
            resources.ApplyResources(this.lookUpEditLanguage, "lookUpEditLanguage");
            this.lookUpEditLanguage.Name = "lookUpEditLanguage";
            this.lookUpEditLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditLanguage.Properties.Buttons"))))});
            this.lookUpEditLanguage.Properties.NullText = resources.GetString("lookUpEditLanguage.Properties.NullText");
            // 
            // labelControlContentLanguages
            // 
            resources.ApplyResources(this.labelControlContentLanguages, "labelControlContentLanguages");
            this.labelControlContentLanguages.Name = "labelControlContentLanguages";
            // 
            // simpleButtonReset
            // 
            resources.ApplyResources(this.simpleButtonReset, "simpleButtonReset");
            this.simpleButtonReset.Name = "simpleButtonReset";
            this.simpleButtonReset.Click += new System.EventHandler(this.ResetApiKeyClick);
            // 
            // simpleButtonValidateApiKey
            // 
            resources.ApplyResources(this.simpleButtonValidateApiKey, "simpleButtonValidateApiKey");
            this.simpleButtonValidateApiKey.Name = "simpleButtonValidateApiKey";
            this.simpleButtonValidateApiKey.Click += new System.EventHandler(this.SimpleButtonValidateApiKey_Click);
            // 
            // textEditApi
            // 
            resources.ApplyResources(this.textEditApi, "textEditApi");
            this.textEditApi.Name = "textEditApi";
            this.textEditApi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("textEditApi.Properties.Buttons"))))});
            this.textEditApi.Properties.UseSystemPasswordChar = true;
            this.textEditApi.Properties.ValidateOnEnterKey = true;
            this.textEditApi.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditApi_ButtonPressed);
            // 
            // labelControlApiKey
            // 
            resources.ApplyResources(this.labelControlApiKey, "labelControlApiKey");
            this.labelControlApiKey.Name = "labelControlApiKey";
            // 
            // labelControlCompanyName
            // 
            resources.ApplyResources(this.labelControlCompanyName, "labelControlCompanyName");
            this.labelControlCompanyName.Name = "labelControlCompanyName";
            // 
            // labelControlCompany
            // 
            resources.ApplyResources(this.labelControlCompany, "labelControlCompany");
            this.labelControlCompany.Name = "labelControlCompany";
            // 
            // dxErrorProviderBase
            // 
            this.dxErrorProviderBase.ContainerControl = this;
            // 
            // CompanyStandardArticleSettingsUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupControlBeeFinity);
            this.Controls.Add(this.groupControlArticle);
            resources.ApplyResources(this, "$this");
            this.Name = "CompanyStandardArticleSettingsUC";
            ((System.ComponentModel.ISupportInitialize)(this.groupControlArticle)).EndInit();
            this.groupControlArticle.ResumeLayout(false);
            this.groupControlArticle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlBeeFinity)).EndInit();
            this.groupControlBeeFinity.ResumeLayout(false);
            this.groupControlBeeFinity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditApi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlArticle;
        private DevExpress.XtraEditors.LabelControl labelControlDocumentDirectory;
        private DevExpress.XtraEditors.RadioGroup radioGroupArticleSource;
        private DevExpress.XtraEditors.GroupControl groupControlBeeFinity;
        private DevExpress.XtraEditors.LabelControl labelControlApiKey;
        private DevExpress.XtraEditors.LabelControl labelControlCompanyName;
        private DevExpress.XtraEditors.LabelControl labelControlCompany;
        private DevExpress.XtraEditors.ButtonEdit textEditApi;
        private DevExpress.XtraEditors.SimpleButton simpleButtonValidateApiKey;
        private DevExpress.XtraEditors.SimpleButton simpleButtonReset;
        protected DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProviderBase;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditLanguage;
        private DevExpress.XtraEditors.LabelControl labelControlContentLanguages;
    }
}
