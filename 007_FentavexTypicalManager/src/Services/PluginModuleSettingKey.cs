using System;

namespace Fentavex.TypicalManager.Services
{
	public partial class PluginModuleSettingKey
	{
		/// <summary>
		/// Orders keys by their levels, ignoring letter case, and then by the plugin module setting.
		/// </summary>
		public static int Compare(PluginModuleSettingKey x, PluginModuleSettingKey y)
		{
			var result = 0;
			foreach (var (a, b) in new[] { (x.Level1, y.Level1), (x.Level2, y.Level2), (x.Level3, y.Level3), (x.Level4, y.Level4), (x.Level5, y.Level5), (x.Level6, y.Level6) })
			{
				result = string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
				if (result != 0)
					return result;
			}
			return x.PluginModuleSettingId.CompareTo(y.PluginModuleSettingId);
		}
	}
}
