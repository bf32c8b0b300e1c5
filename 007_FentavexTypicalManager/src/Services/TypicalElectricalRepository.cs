using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A typical counts when it belongs to the active company standard, its drawing tool's module is one the user holds
    /// (a typical without a drawing tool always counts), and, where asked, it is enabled or a template.
    /// </summary>
    internal class TypicalElectricalRepository : TypicalServiceBase, ITypicalElectricalRepository
    {
        public XPCollection<TypicalElectrical> GetByUserRight(bool onlyEnabled) => Get(onlyEnabled, false);

        public XPCollection<TypicalElectrical> GetOnlyTemplatesByUserRight(bool onlyEnabled) => Get(onlyEnabled, true);

        public XPCollection<TemplateTypeElectrical> GetTemplateTypeElectrical()
        {
            var company = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;
            return new XPCollection<TemplateTypeElectrical>(company.Session, company.TemplateTypes.OfType<TemplateTypeElectrical>().ToList());
        }

        public XPCollection<TemplateElectrical> GetAllTemplateElectricalsWithProperties()
        {
            var company = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;
            return new XPCollection<TemplateElectrical>(company.Session, company.Modules.OfType<TemplateElectrical>().ToList());
        }

        private XPCollection<TypicalElectrical> Get(bool onlyEnabled, bool onlyTemplates)
        {
            var company = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;
            var user = serviceContainer.CurrentUserContext;
            var typicals = company.TypicalBases.OfType<TypicalElectrical>()
                .Where(typical => (!onlyEnabled || typical.Enabled)
                    && (!onlyTemplates || typical.IsTemplate)
                    && (typical.PluginModuleSetting == null || user.HasModulePermission(typical.PluginModuleSetting.ModulePermission)));
            return new XPCollection<TypicalElectrical>(company.Session, typicals.ToList());
        }
    }
}
