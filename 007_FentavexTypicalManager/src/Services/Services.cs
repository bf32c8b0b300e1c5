/*
 * Lets callers fetch products, modules and templates for the current project without passing a
 * project id. The constructor resolves the engineering reader service once and copies the
 * context's configurable-attributes flag onto it. Each query then reads the project Oid from the
 * application context at call time and forwards it to the reader along with the caller's optional
 * attribute filter. ServiceAccess only holds a private lookup of the electrical module factory.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services
{
    public static class ServiceAccess
    {
        private static IModuleElectricalFactory ModuleElectricalFactory => ServiceLocator.Resolve<IModuleElectricalFactory>();
    }

    internal class EngineeringService : IEngineeringService
    {
        private readonly IDatEngineeringReaderService _datEngineeringService;
        /// <summary>
        /// This is read on every access, so each query uses the project that is current when it
        /// runs, not the one that was current when the service was built.
        /// </summary>
        private int ProjectId => ContextAccessor<ApplicationContext>.Current.Project.Oid;
        public EngineeringService()
        {
            _datEngineeringService = ServiceLocator.Resolve<IDatEngineeringReaderService>();
            // The flag is set once, at construction, and this class does not update it afterwards.
            _datEngineeringService.UseConfigurableAttributes = ContextAccessor<ApplicationContext>.Current.AttributesAreConfigurable;
        }

        public IList<EngineeringDto> GetProjectProducts(int? attributeFilterId)
        {
            // If there is no default language, the null-conditional passes a null language id to
            // the reader.
            ILanguage referenceLanguages = ServiceLocator.Resolve<ILanguageService>().DefaultLanguage;
            return _datEngineeringService.GetProducts(ProjectId, referenceLanguages?.Oid, attributeFilterId);
        }

        public IList<EngineeringDto> GetProjectModules(int? attributeFilterId) => _datEngineeringService.GetIoModules(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetDocumentModules(int? attributeFilterId) => _datEngineeringService.GetDocumentModules(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetLogicalModules(int? attributeFilterId) => _datEngineeringService.GetLogicalModules(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetScadaModules(int? attributeFilterId) => _datEngineeringService.GetScadaModules(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetElectricalModules(int? attributeFilterId) => _datEngineeringService.GetElectricalModules(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetElectricalTemplates(int? attributeFilterId) => _datEngineeringService.GetElectricalTemplates(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetScadaTemplates(int? attributeFilterId) => _datEngineeringService.GetScadaTemplates(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetLogicalTemplates(int? attributeFilterId) => _datEngineeringService.GetLogicalTemplates(ProjectId, attributeFilterId);

        public IList<EngineeringDto> GetDocumentTemplates(int? attributeFilterId) => _datEngineeringService.GetDocumentTemplates(ProjectId, attributeFilterId);
    }

}
