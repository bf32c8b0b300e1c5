using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Client.Utils
{
	/// <summary>
	/// The active project's electrical locations by their level names.
	/// </summary>
	internal static class ElectricalLocationBusinessServices
	{
		/// <summary>
		/// The location of the drawing tool's plugin whose six level names are the given ones (an empty name for a level
		/// the location does not reach); null when there is none.
		/// </summary>
		internal static ElectricalLocation GetElectricalLocationByLevelNumbers(string level1, string level2, string level3, string level4,
			string level5, string level6, Guid pluginModuleSettingId)
		{
			var levels = new[] { level1, level2, level3, level4, level5, level6 };
			return AllLocations(ServiceLocator.Get<IProjectService>().ActiveProject.ElectricalLocations.OfType<ElectricalLocation>())
				.FirstOrDefault(l => l.PluginModuleSetting?.GlobalId == pluginModuleSettingId
					&& new[] { l.Level1, l.Level2, l.Level3, l.Level4, l.Level5, l.Level6 }.Select(n => n ?? string.Empty).SequenceEqual(levels.Select(n => n ?? string.Empty)));
		}

		private static IEnumerable<ElectricalLocation> AllLocations(IEnumerable<ElectricalLocation> locations)
			=> locations.SelectMany(l => new[] { l }.Concat(AllLocations(l.SubLocations)));
	}
}
