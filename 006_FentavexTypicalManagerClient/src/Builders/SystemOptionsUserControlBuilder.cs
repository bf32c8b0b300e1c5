/*
 * Creates the option and settings user controls, each method returning a new instance through its
 * interface, so callers depend only on the interfaces. The class keeps no state, so nothing is
 * cached or shared between calls, and each call yields a separate control.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;

namespace Fentavex.TypicalManager.Client.Builders
{
    public class SystemOptionsUserControlBuilder : ISystemOptionsUserControlBuilder
    {
        public ISystemOptionsUC GetSystemOptions()
        {
            return new SystemOptionsUC();
        }

        public ISystemUserGeneralSettingsUC GetSystemUserGeneralSettings()
        {
            return new SystemUserGeneralSettingsUC();
        }

        /// <summary>
        /// UserControlBuilder.BuildSystemUserElectricalSettingsUC also creates this control,
        /// likewise as a fresh instance on each call.
        /// </summary>
        public ISystemUserElectricalSettingsUC GetSystemUserElectricalSettings()
        {
            return new SystemUserElectricalSettingsUC();
        }

        public ICompanyStandardElectricalSettingsUC GetCompanyStandardElectricalSettings()
        {
            return new CompanyStandardElectricalSettingsUC();
        }

        public ICompanyStandardDocumentSettingsUC GetCompanyStandardDocumentSettings()
        {
            return new CompanyStandardDocumentSettingsUC();
        }

        public ICompanyStandardReportSettingsUC GetCompanyStandardReportSettings()
        {
            return new CompanyStandardReportSettingsUC();
        }

        public ICompanyStandardArticleSettingsUC GetCompanyStandardArticleSettings()
        {
            return new CompanyStandardArticleSettingsUC();
        }

        public ISystemOptionsLogicalUC GetSystemOptionsLogical()
        {
            return new SystemOptionsLogicalUC();
        }
    }
}
