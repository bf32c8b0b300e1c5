using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    /// <summary>
    /// The application settings (key and value rows) of the database the data service is connected to.
    /// </summary>
    internal sealed class ApplicationService : IApplicationService
    {
        private XPCollection<ApplicationSettings> fSettings;

        private XPCollection<ApplicationSettings> Settings => fSettings ??= new XPCollection<ApplicationSettings>(ServiceLocator.Get<IDataService>().UnitOfWork, (CriteriaOperator)null);

        /// <summary>The version of this program's database release.</summary>
        public string VersionFileName => AppRelease.Version;

        public void SetCurrentVersion(Version version) => GetSetting(ApplicationSettingKey.DatabaseVersion).Value = version.ToString();

        /// <summary>Reads the settings again, so a changed database version counts.</summary>
        public void RefreshUpdateRequiredFlag() => Settings.Reload();

        /// <summary>Adds the configurable flag of compound attributes, off, where the database has none.</summary>
        public void CreateConfigurableColumnForCompoundAttributes() => GetSetting(ApplicationSettingKey.AttributesAreConfigurable, bool.FalseString);

        public void SetFlagColumnsConfigurableAccordingToSKB(bool configurable) => GetSetting(ApplicationSettingKey.AttributesAreConfigurable).Value = configurable.ToString();

        private ApplicationSettings GetSetting(ApplicationSettingKey key, string initialValue = null)
        {
            var setting = Settings.FirstOrDefault(s => s.Key == key);
            if (setting == null)
            {
                setting = new ApplicationSettings(Settings.Session) { Key = key, Value = initialValue };
                Settings.Add(setting);
            }
            return setting;
        }
    }

    /// <summary>
    /// The company standards of the connected database and the one selected to work on: the main program's company standard repository.
    /// </summary>
    internal sealed class CommunicationService : ICommunicationService
    {
        private static ICompanyStandardRepository Repository => ServiceLocator.Get<ICompanyStandardRepository>();

        public XPCollection<CompanyStandard> GetAllCompanyStandards() => Repository.GetCompanies();

        public bool GetSelectedCSForLoggedInUser(CompanyStandard companyStandard) => Equals(Repository.ActiveCompany, companyStandard);

        public void SetSelectedCSForLoggedInUser(CompanyStandard companyStandard) => Repository.SetActiveCompany(companyStandard);
    }
}
