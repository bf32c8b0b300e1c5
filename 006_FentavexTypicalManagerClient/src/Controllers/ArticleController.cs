/*
 * Builds and drives the edit screen for articles: a tab view holding an article grid and an
 * article-settings tab supplied by the settings controller. BuildForm creates the article grid
 * first, which sets fArticlesUC, and every later step of BuildForm and each event handler works on
 * that instance. Grid events decide row colour and editability by whether an article has an
 * external reference. Import requests start an ImportArticleController limited by the active grid
 * filter, and the last chosen import/export mode is restored from user settings and written back
 * to them. Deleting articles that are still referenced is confirmed through a custom warning
 * dialog.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraExport.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Business;
using ArticleService = Fentavex.TypicalManager.IArticleService;
using ArticleSyncService = Fentavex.TypicalManager.IArticleSyncService;
using Strings = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class ArticleController : BaseController, IArticleController, IFormPresenter
{
    /// <summary>
    /// Resource captions read once; they are shown on the import/export button and also used to map
    /// a clicked caption back to an ImportExportType.
    /// </summary>
    private readonly string fCaption_ByDisplayName, fCaption_ByAlias;

    /// <summary>
    /// The numeric values are stored as strings in user settings, so changing them would
    /// reinterpret saved choices.
    /// </summary>
    private enum ImportExportType
    {
        ByDisplayName = 0,
        ByAlias = 1
    }

    /// <summary>
    /// Replaced on each BuildForm call, so handlers act on the grid most recently built.
    /// </summary>
    private ArticleUC fArticlesUC;

    public ArticleController() : base(GuiView.Edit)
    {
        fCaption_ByDisplayName = Strings.Caption_ImportExport_ByDisplayName;
        fCaption_ByAlias = Strings.Caption_ImportExport_ByAlias;
        ArticleSettingsController = ServiceLocator.Get<IArticleSettingsController>();
        ArticleSyncController = ServiceLocator.Get<IArticleSyncController>();
        ArticleDisplayFieldsBuilder = ServiceLocator.Get<IArticleDisplayFieldsBuilder>();
        ArticleService = ServiceLocator.Get<ArticleService>();
        ArticleSyncService = ServiceLocator.Get<ArticleSyncService>();
    }

    private IArticleSettingsController ArticleSettingsController { get; }

    private IArticleSyncController ArticleSyncController { get; }

    private IArticleDisplayFieldsBuilder ArticleDisplayFieldsBuilder { get; }

    private ArticleService ArticleService { get; }

    private ArticleSyncService ArticleSyncService { get; }

    public void BuildForm()
    {
        var tabControl = new TabViewUC(new List<TabViewUC.TabPage>
        {
            GetTabPageArticles(),
            ArticleSettingsController.GetTabPageArticleSettings()
        });
            
        // GetTabPageArticles has already run inside the list initializer, so fArticlesUC is set
        // before SetDelegates and the calls below that use it.
        SetTags(tabControl);
        SetDelegates(tabControl);
        DoViewChanged(tabControl);
        ReloadColumnCaptions();
        // This also writes the restored choice back to user settings, because
        // SetLastChosenImportExportType always stores what it is given.
        SetLastChosenImportExportTypeFromUserSettings();
        SetSyncButtonVisibility();
    }

    private void fArticlesUC_OnImportExportBy(string importExportType)
    {
        GetImportExportType(importExportType);
    }

    /// <summary>
    /// After an import is saved, the grid gets a fresh collection from the service.
    /// </summary>
    private void fImportArticleController_OnAfterSaveImport()
    {
        fArticlesUC.GridController.Reload(ArticleService.GetArticlesForIE());
    }

    private void fArticlesUC_OnImportByImportName()
    {
        DoManagerImportArticle(ArticleImportType.ByAlias);
    }

    private void fArticlesUC_OnImportByDisplayName()
    {
        DoManagerImportArticle(ArticleImportType.ByDisplayName);
    }

    private void fArticlesUC_OnSync(object sender, EventArgs eventArgs)
    {
        ArticleSyncController.SyncAllArticles();
    }
    private void fArticlesUC_BeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
    {
        DoBeforeShowingGridEditor(sender, e);
    }
        
    private void fArticlesUC_RowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
    {
        DoRowCellSetStyleEvent(sender, e);
    }
        
    /// <summary>
    /// All needed delegates are set here.
    /// </summary>
    private void SetDelegates(TabViewUC tabView)
    {
        tabView.OnSelectedPageChanged += SelectedPageChanged;
        // Unlike the handlers hooked in GetTabPageArticles, this one goes to the shared
        // ReferenceController instance.
        fArticlesUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
    }
        
    /// <summary>
    /// A change to either page rebuilds the article grid captions.
    /// </summary>
    private void SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
        ReloadColumnCaptions();
    }

    private void ReloadColumnCaptions()
    {
        var gridFields = ArticleDisplayFieldsBuilder.GetArticleDisplayFields();
        fArticlesUC.GridController.ManageFieldCaptions(gridFields);
    }

    private TabViewUC.TabPage GetTabPageArticles()
    {
        var result = new TabViewUC.TabPage
        {
            Name = Strings.Caption_Articles
        };

        fArticlesUC = GetArticlesView();
            
        SetTags(fArticlesUC);
        // base.SetDelegates is named explicitly because this class has its own private
        // SetDelegates that takes a TabViewUC.
        base.SetDelegates(fArticlesUC);
        fArticlesUC.OnImportByDisplayName += fArticlesUC_OnImportByDisplayName;
        fArticlesUC.OnImportByImportName += fArticlesUC_OnImportByImportName;
        fArticlesUC.OnImportExportBy += fArticlesUC_OnImportExportBy;
        fArticlesUC.OnSync += fArticlesUC_OnSync;
        fArticlesUC.BeforeShowingGridEditor += fArticlesUC_BeforeShowingGridEditor;
        fArticlesUC.RowCellSetStyleEvent += fArticlesUC_RowCellSetStyleEvent;

        result.Control = fArticlesUC;
        return result;
    }

    private ArticleUC GetArticlesView()
    {
        var xpCollection = ArticleService.GetArticlesForIE();
            
        // Fill the fields.
        var fields = ArticleDisplayFieldsBuilder.GetArticleDisplayFields();

        var articlesUC = new ArticleUC();
        articlesUC.GridController.Configure(xpCollection, fields);

        return articlesUC;
    }

    /// <summary>
    /// Starts the import of articles, restricted by the active grid filter.
    /// </summary>
    /// <param name="importType">The way the articles are matched.</param>
    private void DoManagerImportArticle(ArticleImportType importType)
    {
        // Stays null when the grid filter is disabled, so the import is then not restricted.
        CriteriaOperator referenceFilter = null;

        if (fArticlesUC.GridView.ActiveFilterEnabled) 
        {
            referenceFilter = fArticlesUC.GridView.ActiveFilterCriteria;
        }
            
        var importController = new ImportArticleController(importType, referenceFilter);
        // Reloads the article grid once the import reports completion.
        importController.OnAfterImport += fImportArticleController_OnAfterSaveImport;
        importController.Import();
    }

    private void GetImportExportType(string importExportType)
    {
        // Contains checks whether the caption includes the passed text. ByDisplayName is tested
        // first, so text found in both captions selects ByDisplayName, and text found in neither
        // changes nothing.
        if (fCaption_ByDisplayName.Contains(importExportType))
        {
            SetLastChosenImportExportType(ImportExportType.ByDisplayName);
        }
        else if (fCaption_ByAlias.Contains(importExportType))
        {
            SetLastChosenImportExportType(ImportExportType.ByAlias);
        }
    }

    private void SetLastChosenImportExportTypeFromUserSettings()
    {
        string userSetting = BusinessServices.UserSetting.GetValue(UserSettings.Setting.ImportExportArticle_LastSelected);

        // A missing or non-numeric setting falls back to ByDisplayName; a parsed number is cast to
        // the enum as it is.
        if (int.TryParse(userSetting, out int importExportLastTypeNumber))
        {
            var lastUsedType = (ImportExportType)importExportLastTypeNumber;
            SetLastChosenImportExportType(lastUsedType);
        }
        else
        {
            SetLastChosenImportExportType(ImportExportType.ByDisplayName);
        }
    }

    private void SetLastChosenImportExportType(ImportExportType importExportType)
    {
        // A value other than the two enum members yields string.Empty as the caption.
        var importExportButtonName = importExportType switch
        {
            ImportExportType.ByDisplayName => fCaption_ByDisplayName,
            ImportExportType.ByAlias => fCaption_ByAlias,
            _ => string.Empty
        };

        fArticlesUC.SetImportExportButtonCaption(importExportButtonName);
        // Saved as the enum's integer text, e.g. ByAlias is stored as "1", which
        // SetLastChosenImportExportTypeFromUserSettings parses back.
        BusinessServices.UserSetting.SetValue(UserSettings.Setting.ImportExportArticle_LastSelected, ((int)importExportType).ToString());
    }
        
    private void SetSyncButtonVisibility()
    {
        // This only hides the button; nothing here makes it visible.
        if (!ArticleSyncService.IsSyncActive)
        {
            fArticlesUC.SetSyncButtonHide();
        }
    }

    private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
    {
        // For rows with an external reference the editor becomes read-only, since the assignment
        // runs only when HasValue is already true; other rows keep whatever ReadOnly value they
        // had.
        if (sender is GridView gridView &&
            gridView.GetRow(e.RowHandle) is IArticle article &&
            IsExternalArticle(article))
        {
            e.ReadOnly = article.ExternalRefId.HasValue();
        }
    }

    private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
    {
        if (sender is GridView gridView &&
            gridView.GetRow(e.RowHandle) is IArticle article &&
            IsExternalArticle(article))
        {
            // External articles get the disabled colour, matching their read-only cells.
            e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
        }
    }

    private bool IsExternalArticle(IArticle article)
    {
        return article.ExternalRefId.HasValue();
    }

    public override void DoAddBase(IFentavexBase fentavexObject)
    {
        // New articles are added to the currently active company.
        var article = fentavexObject.As<Article>();
        ArticleService.AddNewArticle(article, BusinessServices.CompanyStandard.ActiveCompany);
    }

    public override void DoCopy(IFentavexBase source, IFentavexBase destination)
    {
        var article = source.As<Article>();
        article.Copy((ICopyable)destination);
    }

    public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
    {
        // True tells the caller to ask its usual delete question; it is set to false only when
        // this method shows its own dialog.
        showDeleteQuestion = true;
        var usedArticles = new Dictionary<string, int>();
        // With nothing to check, deletion is allowed.
        if (entities == null || !entities.Any())
        {
            return true;
        }

        // Fills usedArticles with a count per key for the referenced articles and returns the
        // total number of references; zero or less means none are in use.
        var nbRefs = ArticleService.CountArticleReferences(entities.OfType<Article>(), ref usedArticles);
        if (nbRefs <= 0)
        {
            return true;
        }

        showDeleteQuestion = false;
        return AllowDeleteArticle(usedArticles);
    }

    private bool AllowDeleteArticle(Dictionary<string, int> usedArticles)
    {
        var sb = new StringBuilder();
        // The full list is always built, because it is passed to the dialog even when a shortened
        // text is shown.
        foreach (var article in usedArticles)
        {
            sb.AppendLine(Strings.Info_ArticleValueUsedCount.StringFormat(article.Key, article.Value));
        }
        string message = Strings.Question_DeleteUsedArticle.StringFormat(sb.ToString());
        if (usedArticles.Count <= 6) //6 is a totally arbitrary number
        {
            return FormDialog.ShowWarningYesNoCopyableDialog(message) == DialogResult.Yes;
        }

        StringBuilder stringBuilder = new StringBuilder();
        // Example: with 8 used articles the shown text lists the first 6, then "...", a blank line
        // and the clipboard hint, while the full 8-line message is passed as the second argument.
        foreach (var article in usedArticles.Take(6))
        {
            stringBuilder.AppendLine(Strings.Info_ArticleValueUsedCount.StringFormat(article.Key, article.Value));
        }
        stringBuilder.AppendLine("...");
        stringBuilder.AppendLine();
        stringBuilder.AppendLine(Strings.Info_CopyToClipboardToSeeAll.StringFormat("Articles"));
        string moreText = Strings.Question_DeleteUsedArticle.StringFormat(stringBuilder.ToString());
        return FormDialog.ShowWarningYesNoCopyableDialog(moreText, message) == DialogResult.Yes;
    }
        
    protected internal override void ReloadData()
    {
        // Rebuilding the whole form creates a new article grid and subscribes its handlers again.
        BuildForm();
    }

    public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
    {
        // Returns true whenever the event carries at least one XPO source.
        return e.XpoSources.Any();
    }

    protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
    {
        // Setting any link triggers a full rebuild through ReloadData.
        ReloadData();
    }
}
