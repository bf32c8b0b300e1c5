using System.Linq;
using DevExpress.Data.Filtering;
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
            var company = sessionHolder.TypicalService.ActiveCompany;
            var templateTypes = new XPCollection<TemplateTypeElectrical>(SessionUnitOfWork, (CriteriaOperator)null)
                .Where(templateType => templateType.CompanyStandard == company);
            return new XPCollection<TemplateTypeElectrical>(SessionUnitOfWork, templateTypes.ToList());
        }

        private XPCollection<TypicalElectrical> Get(bool onlyEnabled, bool onlyTemplates)
        {
            var company = sessionHolder.TypicalService.ActiveCompany;
            var user = sessionHolder.Reports;
            var typicals = new XPCollection<TypicalElectrical>(SessionUnitOfWork, (CriteriaOperator)null)
                .Where(typical => typical.CompanyStandard == company
                    && (!onlyEnabled || typical.Enabled)
                    && (!onlyTemplates || typical.IsTemplate)
                    && (typical.PluginModuleSetting == null || user.HasModulePermission(typical.PluginModuleSetting.ModulePermission)));
            return new XPCollection<TypicalElectrical>(SessionUnitOfWork, typicals.ToList());
        }
    }
}
