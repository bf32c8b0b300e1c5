/*
 * Lists logical and SCADA templates after filtering; each call's boolean is passed on as
 * convertIfRequired.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IFilteredTemplateProvider
	{
	IEnumerable<ITemplateLogical> GetLogicalTemplatesFiltered(bool convertIfRequired);
	IEnumerable<ITemplateScada> GetScadaTemplatesFiltered(bool convertIfRequired);
	}
}
