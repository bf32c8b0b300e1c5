using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Gérer les settings de CompanyStandardArticle
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class CompanyStandardArticleSettingsUC : EditableBaseUC, ICompanyStandardArticleSettingsUC
    {
        #region Public Event

        /// <summary>
        /// Evenement lorsqu'on veut sauvegarder les settings
        /// </summary>
        public event Action<ICompanyStandardArticleSettingsUC> OnSaveAll;

        /// <summary>
        /// Evenement lorsqu'on veut recevoir les settings de BeeFinity
        /// </summary>
        public event EventHandler<CompanyStandardBeeFinityEventArgs> OnGetBeeFinitySettings;

        /// <summary>
        /// Evenement lorsqu'on veut valider les settins de BeeFinity
        /// </summary>
        public event EventHandler<ValidateBeeFinityEventArgs> OnValidateBeeFinitySettings;

        #endregion Public Event

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public CompanyStandardArticleSettingsUC()
        {
            // Must run first, because the radio group is created here.
            InitializeComponent();

            //Ajouter articleSource
            InitializeRadioButton();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// La source de l'aricle
        /// </summary>
        public ArticleSource ArticleSource => (ArticleSource)radioGroupArticleSource.EditValue;

        /// <summary>
        /// La clef API de BeeFinity
        /// </summary>
        public string ApiKey => textEditApi.EditValue.AsString();

        /// <summary>
        /// La langue de l'api de BeeFinity
        /// </summary>
        public string ApiLanguage => lookUpEditLanguage.EditValue.AsString();
        #endregion Public Properties

        #region Private method

        /// <summary>
        /// Initialiser le RadioButton
        /// </summary>
        private void InitializeRadioButton()
        {
            // The item values are ArticleSource values, so the ArticleSource property can cast
            // EditValue directly.
            radioGroupArticleSource.Properties.Items.Add(new RadioGroupItem(ArticleSource.Local, Client.Properties.Resources.GetString("ArticleSource_Local")));
            radioGroupArticleSource.Properties.Items.Add(new RadioGroupItem(ArticleSource.BeeFinity, Client.Properties.Resources.GetString("ArticleSource_BeeFinity")));

            // Subscribed after the items are added, so adding them does not run the handler.
            radioGroupArticleSource.EditValueChanged += RadioGroupArticleSource_EditValueChanged;
        }

        /// <summary>
        /// Gérer lorsqu'on change de source d'article enregistré
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">evenement</param>
        private void RadioGroupArticleSource_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue can be null before Initialize is called.
            if (!(radioGroupArticleSource.EditValue is ArticleSource articleSource))
                return;

            if (articleSource == ArticleSource.BeeFinity)
            {
                groupControlBeeFinity.Visible = true;
                InitializeBeeFinity();
                return;
            }

            // Subscribed here as well, so edits to the key are tracked after switching back from
            // Local.
            groupControlBeeFinity.Visible = false;
            textEditApi.EditValueChanged -= textEditApi_EditValueChanged; // detache au cas ou ça a ete attaché
            textEditApi.EditValueChanged += textEditApi_EditValueChanged;
        }

        private void textEditApi_EditValueChanged(object sender, EventArgs e)
        {
            labelControlCompanyName.Text = string.Empty;
            // An empty selectedLanguage is not null, so the ?? takes it and the lookup is cleared
            // instead of keeping the old choice.
            UpdateSettings(string.Empty, string.Empty, new List<string>());
            // Offers a way back to the stored key once the user has typed over it.
            simpleButtonReset.Visible = true;
        }

        private void ResetApiKeyClick(object sender, EventArgs e)
        {
            // Reloads the stored key and drops what was typed.
            InitializeBeeFinity();
        }

        /// <summary>
        /// Initialiser les controles
        /// </summary>
        /// <param name="articleSource">la source de l'article</param>
        public void Initialize(ArticleSource articleSource)
        {
            // The change handler may load BeeFinity already. The explicit call below still loads
            // it when the value was BeeFinity before.
            radioGroupArticleSource.EditValue = articleSource;

            if (articleSource == ArticleSource.BeeFinity)
                InitializeBeeFinity();
        }

        /// <summary>
        /// Intialiser la section BeeFinity
        /// </summary>
        private void InitializeBeeFinity()
        {
            // Detached while the stored key is loaded, so that setting it from code does not clear
            // the company and languages or show the reset button. It is reattached afterwards so
            // that user edits still do.
            textEditApi.EditValueChanged -= textEditApi_EditValueChanged;

            // Recuperer le nom de l'entreprise
            var companyStandardBeeFinityEventArgs = new CompanyStandardBeeFinityEventArgs();
            OnGetBeeFinitySettings?.Invoke(this, companyStandardBeeFinityEventArgs);
            // With no stored key, the company label and language list are left unchanged.
            if (!string.IsNullOrEmpty(companyStandardBeeFinityEventArgs.ApiKey))
            {
                // The stored language is passed so that it wins over whatever the lookup shows.
                UpdateSettings(companyStandardBeeFinityEventArgs.CompanyName, companyStandardBeeFinityEventArgs.SelectedLanguage, companyStandardBeeFinityEventArgs.Languages.ToList());
            }

            textEditApi.EditValue = companyStandardBeeFinityEventArgs.ApiKey;
            textEditApi.EditValueChanged += textEditApi_EditValueChanged;

            // The shown key now matches the stored one, so there is nothing to reset.
            simpleButtonReset.Visible = false;
            dxErrorProviderBase.ClearErrors();
        }

        /// <summary>
        /// Valider la clef API de BeeFinity
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void SimpleButtonValidateApiKey_Click(object sender, EventArgs e)
        {
            if (IsApiKeyValid())
            {
                // The company label was just filled by the validation.
                FormDialog.ShowInformationDialog(Client.Properties.Resources.GetString("BeeFinity_ApiKeyValid", labelControlCompanyName.Text));
            }
        }

        /// <summary>
        /// Récupérer les informations, vérifier ce qui a changé
        /// </summary>
        /// <returns>Retourner true si il y a une modification</returns>
        protected override bool GetIsModified()
        {
            // Always reports a change, so every save request reaches DoSaveModifications.
            return true;
        }

        /// <summary>
        /// Valider les données saises par l'utilisateur
        /// </summary>        
        /// <returns>Si le formulaire est valide ou non</returns>
        public override bool ValidData()
        {
            // The silent check only marks the field with the error provider and shows no dialog.
            return IsApiKeyValid(false);
        }

        /// <summary>
        /// Ececuter l'enregistrement des modifications en interne
        /// </summary>
        /// <returns>Si l'enregistrement à bien fonctionné</returns>
        protected override bool DoSaveModifications()
        {
            if (!IsApiKeyValid())
            {
                // Puts focus back on the panel after the error dialog, so the marked field is in
                // view.
                Focus();
                return false;
            }

            OnSaveAll?.Invoke(this);
            return true;
        }

        /// <summary>
        /// Valider l'APIKey de BeeFinity
        /// </summary>
        /// <returns>Retourner true si c'est valide</returns>
        private bool IsApiKeyValid()
        {
            return IsApiKeyValid(true);
        }

        /// <summary>
        /// Valider l'API KEY de BeeFinity
        /// </summary>
        /// <param name="showMessageDialog">Afficher un message erreur</param>
        /// <returns>Retourner true si c'est valide</returns>
        private bool IsApiKeyValid(bool showMessageDialog)
        {
            dxErrorProviderBase.ClearErrors();

            // The local source needs no key. A null EditValue falls through to the BeeFinity
            // check.
            if (radioGroupArticleSource.EditValue is ArticleSource articleSource && articleSource == ArticleSource.Local)
                return true;

            if (OnValidateBeeFinitySettings != null)
            {
                var validateBeeFinityEventArgs = new ValidateBeeFinityEventArgs(ApiKey);
                OnValidateBeeFinitySettings(this, validateBeeFinityEventArgs);
                if (!validateBeeFinityEventArgs.IsValid)
                {
                    dxErrorProviderBase.SetError(textEditApi, validateBeeFinityEventArgs.Message, ErrorType.Critical);

                    if (showMessageDialog)
                        FormDialog.ShowErrorDialog(validateBeeFinityEventArgs.Message);

                    return false;
                }
                else
                {
                    var (companyName, languages) = BusinessServices.ArticleSync.GetLanguagesAndCompanyName(); // c'est plus optimal de sauvegarder la valeur en memoire mais on refait un appel
                    UpdateSettings(companyName, languages.ToList());
                    // The entered key has been accepted, so reset is hidden.
                    simpleButtonReset.Visible = false;
                    return true;
                }
            }

            // With the BeeFinity source and no validation subscriber, the key is never valid, so
            // saving is refused.
            return false;
        }

        /// <summary>
        /// Mettre à jour les settings
        /// </summary>
        /// <param name="companyName">Le nom de l'entreprise</param>
        /// <param name="languages">Le langage</param>
        private void UpdateSettings(string companyName, List<string> languages)
        {
            // A null selectedLanguage lets the current lookup choice be kept if there is one.
            UpdateSettings(companyName, null, languages);
        }

        /// <summary>
        /// Mettre à jour les settings
        /// </summary>
        /// <param name="companyName">Le nom de l'entreprise</param>
        /// <param name="selectedLanguage">Le langage</param>
        /// <param name="languages">Les langages disponibles</param>
        private void UpdateSettings(string companyName, string selectedLanguage, List<string> languages)
        {
            // Detached so that filling the lookup from code does not show the language-change
            // dialog. The finally block reattaches it even if filling throws.
            lookUpEditLanguage.EditValueChanged -= LookUpEditLanguage_EditValueChanged;

            try
            {
                // The language is picked in this order: the given selectedLanguage, then the
                // current lookup value, then the first available language. For example, null, ""
                // and ["fr","de"] give "fr". An empty list with no current value gives null.
                var languageToUse = selectedLanguage ?? (string.IsNullOrEmpty(ApiLanguage) ? languages.FirstOrDefault() : ApiLanguage);
                labelControlCompanyName.Text = companyName;
                lookUpEditLanguage.Properties.DataSource = languages.ToList();
                lookUpEditLanguage.EditValue = languageToUse;
            }
            finally
            {
                lookUpEditLanguage.EditValueChanged += LookUpEditLanguage_EditValueChanged;
            }
        }

        /// <summary>
        /// Évènement lorsque l'utilisateur change la langue dans articleSource
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        private void LookUpEditLanguage_EditValueChanged(object sender, EventArgs e)
        {
            FormDialog.ShowInformationDialog(Client.Properties.Resources.GetString("BeeFinity_ChangeApiLanguage"));
        }

        /// <summary>
        /// Supprimer la clef api
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Eventargs</param>
        private void textEditApi_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete && ((ButtonEdit)sender).EditValue.AsString() != string.Empty)
            {
                if (FormDialog.ShowWarningYesNoDialog(Client.Properties.Resources.GetString("BeeFinity_Question_DeleteApiKey")) == DialogResult.Yes)
                {
                    // If the change handler is attached, this also clears the company and
                    // languages.
                    textEditApi.EditValue = string.Empty;
                    // The save runs right away, without going through DoSaveModifications and its
                    // key check.
                    OnSaveAll?.Invoke(this);
                }
            }
        }
        #endregion Private method
    }
}
