using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// The electrical data that the electrical location tabs show: library templates (all, or those of one drawing
	/// tool), the project's typicals of a manufacturer, and the lock state of items.
	/// </summary>
	public interface IElectricalService
	{
		IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplates();
		IEnumerable<ITemplateElectrical> GetTemplateElectricalAutoCad();
		IEnumerable<ITemplateElectrical> GetElectricalTemplatesEplanCogineer();
		IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfEplanEecOneGenerator();
		IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfSeeElectricalGenerator();
		IEnumerable<ISelectionTypicalElectrical> GetProjectTypicals(string manufacturer);
		IList<ISelectionTypicalElectrical> GetAllSelectionTypicalElectricals(string pluginName);
		IEnumerable<ITypicalElectrical> GetTypicalsByPluginName(string pluginName);
		void LockedItems(IList<IFentavexBase> items);
		void UnLockedItems(IList<IFentavexBase> items);
	}
}
