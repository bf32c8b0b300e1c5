using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ProjectPanelModel
    {
        private UnitOfWork UnitOfWork => serviceContainer.DataService.UnitOfWork;

        public XPCollection<Dashboard> GetAllDashboards() => new XPCollection<Dashboard>(UnitOfWork, true);

        /// <summary>
        /// The enabled dashboards of the current company standard.
        /// </summary>
        public XPCollection<Dashboard> GetDashboards()
            => new XPCollection<Dashboard>(UnitOfWork, GetAllDashboards().Where(d => d.Enabled && d.CompanyStandard == CurrentCompanyStandardObject).ToList());

        public Dashboard SaveDashboard(Dashboard pOwnerDashboard)
        {
            pOwnerDashboard.DateModified = DateTime.Now;
            pOwnerDashboard.Save();
            serviceContainer.DataService.CommitAll(UnitOfWork);
            return pOwnerDashboard;
        }

        public void CreateDashboard(Dashboard pOwnerDashboard, Dashboard pNewDashboard)
        {
            pNewDashboard.CompanyStandard = pOwnerDashboard?.CompanyStandard ?? CurrentCompanyStandardObject;
            SaveDashboard(pNewDashboard);
        }

        public void DeleteDashboard(Dashboard pDashboard)
        {
            pDashboard.Delete();
            serviceContainer.DataService.CommitAll(UnitOfWork);
        }

        /// <summary>
        /// The tag is matched against the user name of the dashboard.
        /// </summary>
        public Dashboard DeleteDashboard(string pTag, string pName, string pDescription)
        {
            var dashboard = GetAllDashboards().FirstOrDefault(d => d.UserName == pTag && d.Name == pName && d.Description == pDescription);
            if (dashboard != null) DeleteDashboard(dashboard);
            return dashboard;
        }

        public void RenameDashboard(Dashboard pDashboard, string pXmlDashboards)
        {
            pDashboard.DashboardDefinition = pXmlDashboards;
            SaveDashboard(pDashboard);
        }

        /// <summary>
        /// An imported dashboard joins the current company standard with the given definition.
        /// </summary>
        public Dashboard AddDashboard(string pName, string pDescription, string pXmlDashboard)
        {
            var dashboard = new Dashboard(UnitOfWork) { Name = pName, Description = pDescription, DashboardDefinition = pXmlDashboard };
            CreateDashboard(null, dashboard);
            return dashboard;
        }

        public void CopyDashboard(Dashboard pSource, Dashboard pDestination)
        {
            pSource.Copy(pDestination);
            SaveDashboard(pDestination);
        }

        public string ValidateNameDescription(string pName) => string.IsNullOrWhiteSpace(pName) ? MessageCatalog.Lookup("The name of a dashboard cannot be empty") : null;

        public string ResolveDashboardTitle(string pResourceName) => MessageCatalog.Lookup(pResourceName);

        /// <summary>
        /// The description of a scope names its data source; the part before the first '_' is its group.
        /// </summary>
        public Dictionary<ConfigurationScope, DataSourceReference> GetConfigurationScopeMap()
            => Enum.GetValues(typeof(ConfigurationScope)).Cast<ConfigurationScope>().ToDictionary(s => s, s =>
            {
                var name = typeof(ConfigurationScope).GetField(s.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .Cast<DescriptionAttribute>().FirstOrDefault()?.Description ?? s.ToString();
                return new DataSourceReference(name, name.Split('_')[0]);
            });

        /// <summary>
        /// Reads a property of the current company standard by name.
        /// </summary>
        public object GetSettingValue(string pPropertyName, bool pAliasedProperty)
        {
            var standard = CurrentCompanyStandardObject;
            return standard == null ? null : typeof(CompanyStandard).GetProperty(pPropertyName)?.GetValue(standard);
        }

        public object GetScopeSetting(ConfigurationScope pConfigurationScope, bool pAliasedProperty)
            => GetSettingValue(pConfigurationScope.ToString(), pAliasedProperty);

        public void ApplyCompanyStandard(CompanyStandard pCompanyStandard) => serviceContainer.DataContext.CompanyStandard = pCompanyStandard;

        /// <summary>
        /// A fixed dashboard has no stored layout; its definition is the empty one until a layout is saved under its name.
        /// </summary>
        internal string GetFixedDashboardDefinition(string name)
            => GetAllDashboards().FirstOrDefault(d => !d.IsFixed && d.Name == name)?.DashboardDefinition ?? string.Empty;
    }
}
