/*
 * Controller for the create modules form: ShowForm takes template types, typicals, a permission
 * and document locations per document type, CloseForm closes it, IsModuleValid checks a module
 * list, and OnCreateModule reports the ModuleBaseDto.
 */
using System.Collections.Generic;
using System.Windows;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICreateModulesFormController
	{
		event ItemEventHandler<ModuleBaseDto> OnCreateModule;

		void ShowForm(IEnumerable<ITemplateTypeBase> templateTypes, List<ITypicalBase> typicals, ModulePermission modulePermission, Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> documentLocations);
		void CloseForm();
		bool IsModuleValid(List<IModuleBase> modules);
	}
}
