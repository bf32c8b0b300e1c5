/*
 * Immutable holder for one typical import request: the plugin setting, the files, the group and
 * subgroup, and an enabled flag. FileNames keeps the caller's list reference, so later changes to
 * that list show through.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
	using System.Collections.Generic;

	using Interface.BusinessLayer.Basic;

	internal class ImportTypicalData
	{
		public ImportTypicalData(IPluginModuleSetting pluginModuleSetting, List<string> fileNames, string group, string subGroup, bool enabled)
		{
			PluginModuleSetting = pluginModuleSetting;
			FileNames = fileNames;
			Group = group;
			SubGroup = subGroup;
			Enabled = enabled;
		}
		public IPluginModuleSetting PluginModuleSetting { get; }
		public List<string> FileNames { get; }
		public string Group { get; }
		public string SubGroup { get; }
		public bool Enabled { get; }
	}
}
