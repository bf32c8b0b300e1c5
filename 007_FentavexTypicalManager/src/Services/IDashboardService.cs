using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using BusinessObject = Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Dashboard access. The collections returned are XPO collections and stay bound to the session
  /// that loaded them.
  /// </summary>
  public interface IDashboardService
  {
    #region P

    XPCollection<BusinessObject.Dashboard> GetAllDashboards();

    XPCollection<BusinessObject.Dashboard> GetDashboards();

    /// <summary>
    /// The dashboards a user opens: the same as GetDashboards.
    /// </summary>
    XPCollection<BusinessObject.Dashboard> GetUserDashboards();

    /// <summary>
    /// The rows of the data source that a scope's description names, from the active project only or from every project.
    /// </summary>
    object GetDashboardDataSource(string dataSourceName, bool onlyActiveProjectData);

    BusinessObject.Dashboard SaveDashboard(BusinessObject.Dashboard pOwnerDashboard);

    void CreateDashboard(BusinessObject.Dashboard pOwnerDashboard, BusinessObject.Dashboard pNewDashboard);

    void DeleteDashboard(BusinessObject.Dashboard pDashboard);

    /// <summary>
    /// Unlike the overload above, this one finds the dashboard by tag, name and description, and it
    /// returns a dashboard.
    /// </summary>
    BusinessObject.Dashboard DeleteDashboard(string pTag, string pName, string pDescription);

    void RenameDashboard(BusinessObject.Dashboard pDashboard, string pXmlDashboards);

    BusinessObject.Dashboard AddDashboard(string pName, string pDescription, string pXmlDashboard);

    void CopyDashboard(BusinessObject.Dashboard pSource, BusinessObject.Dashboard pDestination);

    /// <summary>
    /// The message for an invalid dashboard name; null when the name is valid.
    /// </summary>
    string ValidateNameDescription(string pName);
    #endregion
    #region GCP
    string ResolveDashboardTitle(string pResourceName);

    /// <summary>
    /// Maps every scope to the data source that backs it.
    /// </summary>
    Dictionary<ConfigurationScope, DataSourceReference> GetConfigurationScopeMap();

    object GetSettingValue(string pPropertyName, bool pAliasedProperty);

    object GetScopeSetting(ConfigurationScope pConfigurationScope, bool pAliasedProperty);

    void ApplyCompanyStandard(CompanyStandard pCompanyStandard);
    #endregion
  }
}
