using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Client.Utils
{
	/// <summary>
	/// The drawing tools' plugin module settings as a unit of work holds them.
	/// </summary>
	internal static class PluginModuleSettingBusinessServices
	{
		internal static List<PluginModuleSetting> GetAllPluginModuleSettings(Session session) => session.Query<PluginModuleSetting>().ToList();
	}
}
