/*
 * Declares parts of several service types for typical and electrical data, plus small value types
 * used with them. Most helpers resolve their dependencies from ServiceLocator on every access;
 * only TypicalSelectionSyncService keeps a resolved instance. Services derived from
 * TypicalServiceBase reach the current session and unit of work through their own
 * ServiceContainer. TypicalSelectionCache keeps static state shared by every caller in the
 * process. PluginModuleSettingKey serves as a dictionary key, hashing six text levels without
 * regard to letter case and adding the setting id.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
	public static class ModuleFilters
	{
		/// <summary>
		/// Resolves on every read and stores nothing, so each access returns whatever
		/// ServiceLocator currently gives.
		/// </summary>
		private static IModuleElectricalFactory ModuleElectricalFactory
		{
			get { return ServiceLocator.Resolve<IModuleElectricalFactory>(); }
		}

		private static ITypicalElectricalService TypicalElectricalService
		{
			get { return ServiceLocator.Resolve<ITypicalElectricalService>(); }
		}

		private static IProjectService ProjectService
		{
			get { return ServiceLocator.Resolve<IProjectService>(); }
		}
	}

	internal sealed partial class TypicalSelectionSyncService : TypicalServiceBase, ITypicalElectricalService
	{
		private ISelectableInstanceChecker selectableInstanceChecker;
		/// <summary>
		/// Readonly, so each service instance keeps one controller for its lifetime and exposes it
		/// only as IGuiProgressController.
		/// </summary>
		private readonly ProgressController progressController = new ProgressController();

		public IGuiProgressController ProgressController4
		{
			get { return progressController; }
		}

		/// <summary>
		/// Resolves on first use and caches the result in the field. If Resolve returns null, the
		/// ?? operator tries again on the next read.
		/// </summary>
		private ISelectableInstanceChecker SelectableInstanceChecker
		{
			get
			{
				return selectableInstanceChecker
					?? (selectableInstanceChecker = ServiceLocator.Resolve<ISelectableInstanceChecker>());
			}
		}
	}

	/// <summary>
	/// Setters are internal, so code outside the assembly can read the progress values but not
	/// change them.
	/// </summary>
	public class TypicalWaitState
	{
		public int CurrentTypical { get; internal set; }

		public int TotalTypicals { get; internal set; }

		public WaitAction WaitAction { get; internal set; }
	}

	internal static class TypicalSelectionCache
	{
		private static SortOptions.SortDirection sortDirection;
		private static List<ElectricalLocation> electricalLocations;
		private static Dictionary<PluginModuleSettingKey, Guid> pluginSettingIds;
		private static List<ITemplateElectrical> templateElectricals;
		private static ITemplateElectrical currentTemplate;
		/// <summary>
		/// Unlike the other static fields, which start as null, this dictionary exists from type
		/// initialisation and is shared by all callers.
		/// </summary>
		private static readonly Dictionary<Guid, ElementSize> elementSizes = new Dictionary<Guid, ElementSize>();

		private static IProjectService ProjectService
		{
			get { return ServiceLocator.Resolve<IProjectService>(); }
		}
	}

	internal class ElementSize
	{
		public ElementSize(double height, double width)
		{
			Height = height;
			Width = width;
		}

		public double Height { get; set; }

		public double Width { get; set; }
	}

	public partial class PluginModuleSettingKey
	{
		private readonly string level1;
		private readonly string level2;
		private readonly string level3;
		private readonly string level4;
		private readonly string level5;
		private readonly string level6;
		private readonly Guid pluginModuleSettingId;

		/// <summary>
		/// Null levels become empty strings, so the properties never return null and the ToUpper
		/// calls in GetHashCode cannot fail on a missing level.
		/// </summary>
		public PluginModuleSettingKey(string level1, string level2, string level3, string level4, string level5, string level6, Guid id)
		{
			this.level1 = level1 ?? string.Empty;
			this.level2 = level2 ?? string.Empty;
			this.level3 = level3 ?? string.Empty;
			this.level4 = level4 ?? string.Empty;
			this.level5 = level5 ?? string.Empty;
			this.level6 = level6 ?? string.Empty;
			pluginModuleSettingId = id;
		}

		public string Level1
		{
			get { return level1; }
		}

		public string Level2
		{
			get { return level2; }
		}

		public string Level3
		{
			get { return level3; }
		}

		public string Level4
		{
			get { return level4; }
		}

		public string Level5
		{
			get { return level5; }
		}

		public string Level6
		{
			get { return level6; }
		}

		public Guid PluginModuleSettingId
		{
			get { return pluginModuleSettingId; }
		}

		/// <summary>
		/// Levels are upper-cased before hashing, so keys such as "abc" and "ABC" produce the same
		/// hash. The id is hashed unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			return App.HashCodeHelper.Combine(new object[]
			{
				Level1.ToUpper(),
				Level2.ToUpper(),
				Level3.ToUpper(),
				Level4.ToUpper(),
				Level5.ToUpper(),
				Level6.ToUpper(),
				PluginModuleSettingId
			});
		}

		/// <summary>
		/// Null or any object that is not a PluginModuleSettingKey gives false. Otherwise equality
		/// means Compare returns 0.
		/// </summary>
		public override bool Equals(object obj)
		{
			PluginModuleSettingKey other = obj as PluginModuleSettingKey;
			if (other != null)
			{
				return Compare(this, other) == 0;
			}
			return false;
		}
	}

	internal sealed partial class ElectricalLocationService : TypicalServiceBase, IElectricalLocationProvider
	{
		private Dictionary<string, Guid> settingIds;
	}

	internal abstract class TypicalServiceBase
	{
		/// <summary>
		/// Each derived service owns its own container. ContextSession and SessionUnitOfWork read
		/// through it on every access, so they follow whatever the data service currently holds.
		/// </summary>
		protected readonly ServiceContainer serviceContainer = new ServiceContainer();

		protected IContextSession ContextSession
		{
			get { return serviceContainer.DataService.CurrentSession; }
		}

		protected UnitOfWork SessionUnitOfWork
		{
			get { return serviceContainer.DataService.UnitOfWork; }
		}
	}

	internal partial class InstanceProductService : TypicalServiceBase, IInstanceProductService
	{
	}

	internal static partial class IoChannelQueries
	{
		private static IProjectService ProjectService
		{
			get { return ServiceLocator.Resolve<IProjectService>(); }
		}

		private static IIoChannelEditor IoChannelEditor
		{
			get { return ServiceLocator.Resolve<IIoChannelEditor>(); }
		}
	}

	internal sealed partial class ModuleIoProvider : TypicalServiceBase, IModuleIoProvider
	{
		/// <summary>
		/// Same pattern as TypicalSelectionSyncService: one controller per instance, exposed under
		/// the progress interface.
		/// </summary>
		private readonly ProgressController progressController = new ProgressController();

		public IGuiProgressController ProgressReporter
		{
			get { return progressController; }
		}
	}
}
