/*
 * Lists engineering rows as EngineeringDto, with one method per product, module or template kind
 * and a nullable attribute filter on each. None of these methods takes a project, unlike the
 * IDatEngineeringReaderService methods, which each take a projectId.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IEngineeringService
    {
        IList<EngineeringDto> GetProjectProducts(int? attributeFilterId);
        IList<EngineeringDto> GetProjectModules(int? attributeFilterId);
        IList<EngineeringDto> GetDocumentModules(int? attributeFilterId);
        IList<EngineeringDto> GetLogicalModules(int? attributeFilterId);
        IList<EngineeringDto> GetScadaModules(int? attributeFilterId);
        IList<EngineeringDto> GetElectricalModules(int? attributeFilterId);
        IList<EngineeringDto> GetElectricalTemplates(int? attributeFilterId);
        IList<EngineeringDto> GetScadaTemplates(int? attributeFilterId);
        IList<EngineeringDto> GetLogicalTemplates(int? attributeFilterId);
        IList<EngineeringDto> GetDocumentTemplates(int? attributeFilterId);
    }
}
