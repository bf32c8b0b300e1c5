using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
	internal sealed partial class TypicalSelectionSyncService
	{
		public IGuiProgressController ProgressController => progressController;

		/// <summary>
		/// Name lists are separated by ';'.
		/// </summary>
		private static string[] Split(string values) => (values ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();

		private IEnumerable<TypicalElectrical> Typicals(ICompanyStandard companyStandard)
			=> SessionUnitOfWork.Query<TypicalElectrical>().ToList().Where(t => companyStandard == null || Equals(t.CompanyStandard, companyStandard));

		public ITypicalElectrical FindTypicalElectrical(ICompanyStandard companyStandard, string code, string name)
			=> Typicals(companyStandard).FirstOrDefault(t => BuildTypicalKey(companyStandard, t.Group, t.Name) == BuildTypicalKey(companyStandard, code, name));

		public ITypicalElectrical GetTypicalElectrical(ICompanyStandard companyStandard) => Typicals(companyStandard).FirstOrDefault();

		/// <summary>
		/// A typical is known by its code (its group) and name inside its company standard.
		/// </summary>
		public string BuildTypicalKey(ICompanyStandard companyStandard, string code, string name)
			=> string.Join("|", companyStandard?.GetHashCode() ?? 0, code ?? string.Empty, name ?? string.Empty);

		public IEnumerable<ITypicalElectrical> LoadTypicalsByName(string names)
		{
			var set = Split(names);
			return Typicals(null).Where(t => set.Contains(t.Name)).ToList();
		}

		public IEnumerable<ISelectionTypicalElectrical> LoadSelectionsByName(string names)
		{
			var set = Split(names);
			return Selections().Where(s => set.Contains(s.TypicalElectrical?.Name)).ToList();
		}

		public IEnumerable<ISelectionTypicalElectrical> LoadSelectionsByCode(string codes)
		{
			var set = Split(codes);
			return Selections().Where(s => set.Contains(s.TypicalElectrical?.Group)).ToList();
		}

		private List<SelectionTypicalElectrical> Selections() => SessionUnitOfWork.Query<SelectionTypicalElectrical>().ToList();

		public IEnumerable<ISelectionTypicalElectrical> GetAllSelections() => Selections();

		private List<TemplateElectrical> Templates() => SessionUnitOfWork.Query<TemplateElectrical>().ToList();

		public IEnumerable<ITemplateElectrical> GetAllTemplates() => Templates();

		public IEnumerable<ITemplateElectrical> GetActiveTemplates() => Templates().Where(t => t.TemplateTypical?.TypicalElectrical?.Enabled ?? false).ToList();

		/// <summary>
		/// Unlocked templates whose typical is still marked as a new template wait for review.
		/// </summary>
		public IEnumerable<ITemplateElectrical> GetTemplatesForReview() => Templates().Where(t => !t.IsLocked && (t.TemplateTypical?.NewTemplate ?? false)).ToList();

		public IEnumerable<ITemplateElectrical> GetObsoleteTemplates() => Templates().Where(t => !(t.TemplateTypical?.TypicalElectrical?.Enabled ?? false)).ToList();

		public IEnumerable<ITemplateElectrical> GetDefaultTemplates() => Templates().Where(t => t.TemplateTypical?.TypicalElectrical?.IsTemplate ?? false).ToList();

		/// <summary>
		/// Imported items are saved into the unit of work of this service and committed.
		/// </summary>
		public void ImportItems(List<IFentavexBase> items)
		{
			foreach (var item in items.OfType<PersistentBase>()) item.Save();
			SessionUnitOfWork.CommitChanges();
		}

		/// <summary>
		/// Exported items are written with their pending changes.
		/// </summary>
		public void ExportItems(List<IFentavexBase> items) => ImportItems(items);

		public Dictionary<string, bool> GetBundleStates()
		{
			var states = new Dictionary<string, bool>();
			foreach (var typical in Typicals(null).Where(t => t.Name != null)) states[typical.Name] = typical.Enabled;
			return states;
		}

		public void Reset() => selectableInstanceChecker = null;
	}

	internal sealed partial class ElectricalLocationService
	{
		private List<ElectricalLocation> Locations(IProject project)
			=> SessionUnitOfWork.Query<ElectricalLocation>().ToList().Where(l => Equals(l.Project, project) || Equals(l.RootProject, project)).ToList();

		public IEnumerable<ElectricalLocation> GetElectricalLocations(IProject project) => Locations(project).Where(l => l.Level != LocationLevel.None).ToList();

		public IEnumerable<ElectricalLocation> GetPrimaryElectricalLocations(IProject project) => Locations(project).Where(l => l.Level == LocationLevel.Level_1).ToList();

		public IEnumerable<ElectricalLocation> GetSecondaryElectricalLocations(IProject project) => Locations(project).Where(l => l.Level > LocationLevel.Level_1).ToList();

		public IEnumerable<ElectricalLocation> GetAllElectricalLocations(IProject project) => Locations(project);

		public IEnumerable<LocationLevelElectrical> GetElectricalLocationLevels()
			=> Enum.GetValues(typeof(LocationLevel)).Cast<LocationLevel>().Where(l => l != LocationLevel.None).Distinct().Select(l => new LocationLevelElectrical(l)).ToList();
	}

	internal sealed partial class ModuleIoProvider
	{
		public IGuiProgressController ProgressController => progressController;

		private List<T> All<T>(IContextSession session) => ((session as Session) ?? SessionUnitOfWork).Query<T>().ToList();

		public IEnumerable<IModuleIo> GetModuleIos(bool reload) => GetModuleIos(ContextSession, reload);

		public IEnumerable<IModuleIo> GetModuleIos(IContextSession session, bool reload) => All<ModuleIo>(session);

		public IEnumerable<IIoType> GetIoTypes() => All<IoType>(null);

		// The standard's own collections: a row added to them is a new object of the standard (its grid's New).
		public IEnumerable<IoType> GetIoTypesForStandard(IContextSession session, ICompanyStandard companyStandard, bool reload)
			=> ((CompanyStandard)companyStandard).IOTypes;

		public IEnumerable<IIoSignalType> GetSignalTypes() => All<IoSignalType>(null);

		public IEnumerable<IoSignalType> GetSignalTypes(IContextSession session, ICompanyStandard companyStandard)
			=> ((CompanyStandard)companyStandard).IOSignalTypes;

		public void AddIoType(IoType ioType) => ioType.CompanyStandard = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;

		public void AddIoSignalType(IoSignalType ioSignalType) => ioSignalType.CompanyStandard = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;

		public void AddIoSymbolic(IoSymbolic ioSymbolic) => ioSymbolic.CompanyStandard = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;

		public void AddIoTextItem(IoTextItem ioTextItem, IoSymbolic ioSymbolic) => ioTextItem.IoSymbolic = ioSymbolic;

		public IEnumerable<IIoSymbolic> GetSymbolicIos() => ((CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany).IoSymbolics;

		public IEnumerable<IIoSymbolic> GetSymbolicIos(IContextSession session) => All<IoSymbolic>(session);

		public IEnumerable<IIoStation> GetIoStations() => All<IoStation>(null);

		public IEnumerable<IIoUnitBase> GetIoUnitBases() => All<IoUnitBase>(null);

		public IEnumerable<IIoChannel> GetIoChannels() => All<IoChannel>(null);

		/// <summary>
		/// The allowed signal types of the module io become exactly the given ones.
		/// </summary>
		public void AssignSignalTypes(IModuleIo moduleIo, IEnumerable<IIoSignalType> signalTypes)
		{
			var io = (ModuleIo)moduleIo;
			foreach (var link in io.ModuleIoSignalTypes.ToList()) link.Delete();
			foreach (var signalType in signalTypes.OfType<IoSignalType>())
				io.ModuleIoSignalTypes.Add(new ModuleIoSignalType(io.Session) { ModuleIo = io, IoSignalType = signalType });
		}

		public IReadOnlyCollection<IModuleIo> GetPanelModuleIos(IPanel panel) => (panel as Panel)?.ModuleIos.Cast<IModuleIo>().ToList() ?? new List<IModuleIo>();

		/// <summary>
		/// Each panel's module ios without a channel go, in the sort order, onto the free channels of the panel's units
		/// that allow their io type and signal type. A panel without such module ios has no io to divide; one whose
		/// module ios did not all find a channel failed. Each panel is reported to the progress controller; a cancel of
		/// it stops the divide before the next panel, the panels done keeping their channels.
		/// </summary>
		public DivideResult DividePanels(List<Panel> panels, List<(string, MoreLinq.OrderByDirection)> sortOrder)
		{
			var result = new DivideResult();
			var done = 0;
			progressController.Restart();
			foreach (var panel in panels)
			{
				if (progressController.IsCancelled) break;
				progressController.OnUpdate?.Invoke(this, new GuiActionProgress { WaitAction = WaitAction.DividingIo, RunningActionTitle = $"Dividing the I/O of {panel.Name} ({++done} of {panels.Count})" });
				var ios = Sort(panel.ModuleIos.Where(m => m.IoChannel == null).ToList(), sortOrder ?? new List<(string, MoreLinq.OrderByDirection)>());
				if (!ios.Any())
				{
					result.PanelsNoIoToDivide++;
					continue;
				}

				var channels = panel.IoUnitBases.OfType<IoUnit>().SelectMany(u => u.IoChannels.OrderBy(c => c.Position)).Where(c => c.ModuleIo == null).ToList();
				var failed = false;
				foreach (var io in ios)
				{
					var channel = channels.FirstOrDefault(c => c.IoChannelConfigurations.Any(k => k.IoType == io.IoType && (io.IoSignalType == null || k.IoSignalType == io.IoSignalType)));
					failed |= channel == null;
					if (channel == null) continue;
					DividePanels(new[] { io }, panel, channel);
					channels.Remove(channel);
				}

				if (failed) result.PanelsFailed.Add(panel.Name);
				else result.PanelsSucceed++;
			}
			return result;
		}

		/// <summary>
		/// By the fields of the sort order, each in its direction; without one, the module ios of fixed products first in
		/// their default order (SortModuleIos), the others after them as they are.
		/// </summary>
		private static List<ModuleIo> Sort(List<ModuleIo> ios, List<(string, MoreLinq.OrderByDirection)> sortOrder)
		{
			if (!sortOrder.Any())
			{
				var ofFixed = ios.Where(m => m.Product?.ProductStructureBase?.IsFixed ?? false).ToList();
				return ((IReadOnlyCollection<IModuleIo>)ofFixed).SortModuleIos().Cast<ModuleIo>().Concat(ios.Except(ofFixed)).ToList();
			}

			IOrderedEnumerable<ModuleIo> sorted = null;
			foreach (var (field, direction) in sortOrder)
			{
				var evaluator = new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(typeof(ModuleIo)), new OperandProperty(field));
				sorted = sorted == null ? MoreLinq.MoreEnumerable.OrderBy(ios, evaluator.Evaluate, direction) : MoreLinq.MoreEnumerable.ThenBy(sorted, evaluator.Evaluate, direction);
			}
			return sorted.ToList();
		}

		public void DividePanels(IEnumerable<IModuleIo> moduleIos, Panel panel, IoChannel channel) => DividePanels(moduleIos, panel, channel, false);

		/// <summary>
		/// The module ios move to the panel; the first one without a channel takes the given channel.
		/// </summary>
		public void DividePanels(IEnumerable<IModuleIo> moduleIos, Panel panel, IoChannel channel, bool reload)
		{
			foreach (var io in moduleIos.OfType<ModuleIo>())
			{
				io.Panel = panel;
				if (channel != null && io.IoChannel == null && channel.ModuleIo == null)
				{
					io.IoChannel = channel;
					channel.ModuleIo = io;
				}
			}
		}

		public void DividePanels(IEnumerable<IIoChannel> channels, Panel panel, IoChannel channel, bool reload)
			=> DividePanels(channels.OfType<IoChannel>().Where(c => c.ModuleIo != null).Select(c => c.ModuleIo).ToList(), panel, channel, reload);

		/// <summary>
		/// Unlinks each channel from its module io; the module ios unlinked are returned.
		/// </summary>
		public IList<ILinked> LinkChannelsToPanels(IEnumerable<IIoChannel> channels)
		{
			var unlinked = new List<ILinked>();
			foreach (var channel in channels.OfType<IoChannel>().Where(c => c.ModuleIo != null))
			{
				var io = channel.ModuleIo;
				channel.ModuleIo = null;
				io.IoChannel = null;
				if (io is ILinked l) unlinked.Add(l);
			}
			return unlinked;
		}

		/// <summary>
		/// Removes the assigned module ios (or only the spare ones) from the panels, unlinking their channels.
		/// </summary>
		public void LinkChannelsToPanels(IList<Panel> panels, bool removeOnlySpareIo)
		{
			foreach (var io in panels.SelectMany(p => p.ModuleIos.Where(m => !removeOnlySpareIo || m.IsSpare).ToList()))
			{
				if (io.IoChannel != null) LinkChannelsToPanels(new IIoChannel[] { io.IoChannel });
				io.Panel = null;
			}
		}

		public IEnumerable<IModuleIo> GetAllModuleIos() => All<ModuleIo>(null);
	}
}
