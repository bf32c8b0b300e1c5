/*
 * Two template contracts: one copies a template model, and the other saves a template type and
 * lists the template types of a session, either all of them or only those of a given company
 * standard.
 */
namespace Fentavex.TypicalManager.Services
{
	using System.Collections.Generic;

	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	public interface ITemplateCopier<TModel>
		where TModel : ITemplateBase
	{
		TModel CopyTemplate(TModel model);
	}

	public interface ITemplateTypeManager<TModel>
		where TModel : ITemplateTypeBase
	{
		TModel SaveTemplateType(TModel model);

		IEnumerable<TModel> GetTemplateTypes(IContextSession session);

		IEnumerable<TModel> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard);
	}
}
