/*
 * Lists a project's electrical locations, either all of them or only those whose plug-in module
 * setting names a given drawing tool; each call casts the IProject to Project and returns a new
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// The project's top electrical locations as each drawing tool's tab shows them: those whose plug-in is that tool.
	/// </summary>
	internal sealed partial class ElectricalLocationService : IElectricalLocationService
	{
		/// <summary>
		/// No plug-in filter here: every location of the project is returned.
		/// </summary>
		public IEnumerable<ElectricalLocation> GetElectricalConfigByProject(IProject project) => ((Project)project).ElectricalLocations.ToList();

		public IEnumerable<ElectricalLocation> GetAutoCADElectricalLocations(IProject project) => RootLocations(project, App.VendorNames.AutoCadName);

		public IEnumerable<ElectricalLocation> GetEecOneElectricalLocations(IProject project) => RootLocations(project, App.VendorNames.EplanP8EecOne);

		public IEnumerable<ElectricalLocation> GetSeeElectricalElectricalLocations(IProject project) => RootLocations(project, App.VendorNames.SeeElectricalName);

		/// <summary>
		/// A location without a plug-in setting yields a null name through ?., so it matches only
		/// when the plug-in name given is null too.
		/// </summary>
		private static List<ElectricalLocation> RootLocations(IProject project, string plugin)
			=> ((Project)project).ElectricalLocations.Where(l => l.PluginModuleSetting?.Name == plugin).ToList();
	}
}
