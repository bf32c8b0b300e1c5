/*
 * Reads project-level data: its tag structure formats, the session provider obtained by casting
 * the project, all product structures with project products ahead of hardware products, and typed
 * settings that fall back to built-in defaults when the project has no setting of that name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public static class ProjectExtensions
	{
		/// <summary>
		/// Defaults are keyed by resource-string names and hold strings or bools, so the T
		/// requested for a name must match the stored type.
		/// </summary>
		private static readonly Dictionary<string, object> fDefaultProjectSettingsDictionary = new Dictionary<string, object>
		{
			{ ResourceStrings.GetMessage(93284), String.Empty },
			{ ResourceStrings.GetMessage(93323), String.Empty },
			{ ResourceStrings.GetMessage(93360), String.Empty },
			{ ResourceStrings.GetMessage(93397), ResourceStrings.GetMessage(93410) },
			{ ResourceStrings.GetMessage(93423), true },
			{ ResourceStrings.GetMessage(93480), false },
			{ ResourceStrings.GetMessage(93507), false },
			{ ResourceStrings.GetMessage(93536), false }
		};

		public static IEnumerable<ITagStructureFormat> GetPossibleTagStructureFormatsForProject(this IProject project) => project.TagStructureFormats;

		/// <summary>
		/// The session the project is stored in.
		/// </summary>
		public static DevExpress.Xpo.Helpers.ISessionProvider GetProvider(this IProject project) => project as DevExpress.Xpo.Helpers.ISessionProvider;

		public static IEnumerable<IProductStructureBase> GetProductStructures(this IProject project)
		{
			return project.ProjectProducts.Cast<IProductStructureBase>().Concat(project.HardwareProducts);
		}

		/// <summary>
		/// A stored setting's ValueAsObject takes precedence; otherwise the default is used. A name
		/// missing from both throws KeyNotFoundException, and a wrong T throws
		/// InvalidCastException.
		/// </summary>
		public static T GetProjectSetting<T>(this IProject project, string name)
		{
			var beeFinitySetting = project.GetProjectSetting(name);
			if (beeFinitySetting != null)
			{
				return (T)beeFinitySetting.ValueAsObject;
			}

			return (T)fDefaultProjectSettingsDictionary[name];
		}

		private static IProjectSetting GetProjectSetting(this IProject project, string name)
		{
			// Exact string equality on Name; if names repeat, the first match wins.
			return project.ProjectSettings.FirstOrDefault(e => e.Name == name);
		}
	}
}
