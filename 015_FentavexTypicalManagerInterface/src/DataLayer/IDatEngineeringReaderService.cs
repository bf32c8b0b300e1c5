/*
 * Reads engineering rows for one project, identified by an integer id, with an optional attribute
 * filter. It covers products and each kind of module and template, and returns the allowed IO
 * signal types as names keyed by Guid. GetProducts is the only method that also takes a nullable
 * language id. UseConfigurableAttributes is a settable flag on the reader.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IDatEngineeringReaderService
    {
        bool UseConfigurableAttributes { get; set; }

        List<EngineeringDto> GetProducts(int projectId, int? languageId, int? attributeFilterId);
        /// <summary>
        /// IEngineeringService has no GetIoModules; it offers GetProjectModules instead.
        /// </summary>
        List<EngineeringDto> GetIoModules(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetDocumentModules(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetLogicalModules(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetScadaModules(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetElectricalModules(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetElectricalTemplates(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetScadaTemplates(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetLogicalTemplates(int projectId, int? attributeFilterId);
        List<EngineeringDto> GetDocumentTemplates(int projectId, int? attributeFilterId);
        Dictionary<Guid, string> GetAllowedIoSignalTypes();
    }
}
