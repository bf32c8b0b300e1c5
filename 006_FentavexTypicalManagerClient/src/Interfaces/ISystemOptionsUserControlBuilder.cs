/*
 * Factory contract for the system options view and its settings controls: user general and
 * electrical, company standard electrical, document, report and article, and logical options.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISystemOptionsUserControlBuilder
  {
    ISystemOptionsUC            GetSystemOptions();
    ISystemUserGeneralSettingsUC GetSystemUserGeneralSettings();
    ISystemUserElectricalSettingsUC GetSystemUserElectricalSettings();
    ICompanyStandardElectricalSettingsUC GetCompanyStandardElectricalSettings();
    ICompanyStandardDocumentSettingsUC GetCompanyStandardDocumentSettings();
    ICompanyStandardReportSettingsUC GetCompanyStandardReportSettings();
    ICompanyStandardArticleSettingsUC GetCompanyStandardArticleSettings();
    ISystemOptionsLogicalUC GetSystemOptionsLogical();
  }
}
