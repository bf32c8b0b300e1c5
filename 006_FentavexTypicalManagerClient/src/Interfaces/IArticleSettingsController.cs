/*
 * Contract for supplying the TabPage that holds the article settings.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IArticleSettingsController
    {
        UserControls.TabViewUC.TabPage GetTabPageArticleSettings();
    }
}
