/*
 * Lists logical and SCADA selections and templates, either for one project given by its number
 * string or across all projects, and exposes a progress controller. The Get and Find selection
 * methods have identical signatures.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services
{
public interface ITemplateProvider
	{
	IGuiProgressController ProgressController { get; }
	IEnumerable<ISelectionTypicalLogical> GetLogicalSelections(string projectNo);
	IEnumerable<ISelectionTypicalLogical> FindLogicalSelections(string projectNo);
	IEnumerable<ISelectionTypicalScada> GetScadaSelections(string projectNo);
	IEnumerable<ISelectionTypicalScada> FindScadaSelections(string projectNo);
	IEnumerable<ITemplateLogical> GetLogicalTemplates(string projectNo);
	IEnumerable<ITemplateLogical> GetAllLogicalTemplates();
	IEnumerable<ITemplateScada> GetScadaTemplates(string projectNo);
	IEnumerable<ITemplateScada> GetAllScadaTemplates();
	}
}
