/*
 * Supplies the article-settings tab: a grid of the active article setting's fields, without copy,
 * delete or create buttons. The columns shown depend on whether article sync is active when the
 * view is built. Two grid handlers treat the row whose FieldName equals ArticleNumberName
 * specially. Its ExternalField cell is drawn in the disabled colour. Any attempt to edit that cell
 * resets its mapping to the ArticleNumber property and cancels the editor.
 */
using Ninject;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using ArticleService = Fentavex.TypicalManager.IArticleService;
using ArticleSyncService = Fentavex.TypicalManager.IArticleSyncService;
using Strings = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers;
/// <summary>
/// Class to assemble the settings of the articles
/// </summary>
public sealed class ArticleSettingsController : BaseController, IArticleSettingsController
{
    public ArticleSettingsController() : base(GuiView.Edit)
    {
        ArticleDisplayFieldsBuilder = ServiceLocator.Get<IArticleDisplayFieldsBuilder>();
        ArticleService = ServiceLocator.Get<ArticleService>();
        ArticleSyncService = ServiceLocator.Get<ArticleSyncService>();
    }

    private IArticleDisplayFieldsBuilder ArticleDisplayFieldsBuilder { get; }

    private ArticleService ArticleService { get; }

    private ArticleSyncService ArticleSyncService { get; }

    /// <summary>
    /// Returns a tabpage for the overview of the article settings
    /// </summary>
    TabViewUC.TabPage IArticleSettingsController.GetTabPageArticleSettings()
    {
        var result = new TabViewUC.TabPage
        {
            Name = Strings.Caption_ArticleSettings
        };

        BaseGridUC articleSettingsView = GetArticleSettingsView();
        SetTags(articleSettingsView);
        SetDelegates(articleSettingsView);

        result.Control = articleSettingsView;
        return result;
    }

    /// <summary>
    /// Builds the grid view showing the article setting fields
    /// </summary>
    private BaseGridUC GetArticleSettingsView()
    {
        var articleSetting = GetArticleSetting();
        var articleValues = ArticleService.GetArticleSettingFields(articleSetting);

        // The sync flag is read once, here, so the columns reflect the sync state at the moment
        // the view is built.
        var fields = ArticleDisplayFieldsBuilder.GetDisplayFieldsArticleSettings(ArticleSyncService.IsSyncActive);

        var settingsView = new BaseGridUC(GuiView.None)
        {
            ShowCopyingButton = false,
            ShowDeletingButton = false,
            ShowCreateNewButton = false
        };
        settingsView.GridController.Configure(articleValues, fields);
        settingsView.GridView.ShowingEditor += OnShowingEditor;
        settingsView.GridView.RowCellStyle += OnRowCellStyle;

        return settingsView;
    }

    private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
    {
        // Column and field names are compared with case-sensitive Equals, so the strings must
        // match the bound names exactly.
        if(e.Column.FieldName.Equals("ExternalField") && 
            sender is GridView gridView && 
            gridView.GetRow(e.RowHandle) is IArticleSettingField field)
        {
            if (field.FieldName.Equals(ArticleNumberName))
            {
                e.Appearance.BackColor = Appearance.ItemDisabledColor;
            }
        }
    }

    private void OnShowingEditor(object sender, CancelEventArgs e)
    {
        if (sender is GridView gridView &&
            gridView.FocusedColumn.FieldName.Equals("ExternalField") &&
            gridView.GetRow(gridView.FocusedRowHandle) is IArticleSettingField field )
        {
            if (field.FieldName.Equals(ArticleNumberName))
            {
                // Before the editor is cancelled, the mapping is forced back to the ArticleNumber
                // property, so this row's external field cannot be changed through the grid.
                field.ExternalField.BeeFinityCustomFieldId = System.Guid.Empty;
                field.ExternalField.PropertyName = "ArticleNumber";
                e.Cancel =  true;
            }
        }
    }

    private IArticleSetting GetArticleSetting()
    {
        return BusinessServices.CompanyStandard.ActiveArticleSetting;
    }

    /// <summary>
    /// required by Interface.
    /// </summary>
    public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
    {
        // True whenever the event carries at least one XPO source.
        return e.XpoSources.Any();
    }

    /// <summary>
    /// Compared with the FieldName of each settings row to find the article-number row.
    /// </summary>
    private const string ArticleNumberName = "Article number";
}
