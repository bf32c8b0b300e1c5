using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// The active project's spare I/O (its I/O types, each served by a module I/O of a product) and where it is placed: on
/// panels, or on the chosen free channels.
/// </summary>
internal partial class ProjectSpareIoService
{
    private static Project ActiveProject => ServiceLocator.Resolve<IProjectService>().ActiveProject as Project;

    /// <summary>The project's spare I/O; no spare names a panel, so a panel does not narrow it.</summary>
    public IEnumerable<IProjectSpareIo> GetSpareIos(Panel panel) => ActiveProject?.ProjectSpareIos.ToList() ?? new List<ProjectSpareIo>();

    public IEnumerable<IProjectSpareIo> GetSpareIos(List<IFentavexBase> items, Panel panel) => GetSpareIos(panel);

    public void RefreshSpareIos() => ActiveProject?.ProjectSpareIos.Reload();

    /// <summary>The module I/Os of the products in the project's session.</summary>
    public XPCollection<ModuleIo> GetModuleIoCollection()
        => new XPCollection<ModuleIo>(ActiveProject.Session, CriteriaOperator.Parse("Product Is Not Null"));

    /// <summary>The products' module I/Os of an I/O type the spare holds.</summary>
    public IEnumerable<IModuleIo> GetModuleIosForSpare(IProjectSpareIo spareIo)
        => GetModuleIoCollection().Where(m => spareIo.ProjectSpareIoConfigurations.Any(c => c.IoType == m.IoType)).ToList();

    /// <summary>Each panel gets a spare module I/O of each spare that has its module, of that module's I/O and signal type.</summary>
    public void AssignSparesToPanels(IEnumerable<IProjectSpareIo> spareIos, List<Panel> panels)
    {
        foreach (var panel in panels)
            foreach (var module in spareIos.Select(s => s.ModuleIo).OfType<ModuleIo>())
                Spare(module).Panel = panel;
    }

    /// <summary>Each chosen free channel gets a spare module I/O of the first spare whose module's I/O type it allows.</summary>
    public void AssignSparesToItems(IEnumerable<IProjectSpareIo> spareIos, List<IFentavexBase> items)
    {
        var modules = spareIos.Select(s => s.ModuleIo).OfType<ModuleIo>().ToList();
        foreach (var channel in items.OfType<IoChannel>().Where(c => c.ModuleIo == null))
        {
            var module = modules.FirstOrDefault(m => channel.GetAllowedIoTypes().Contains(m.IoType));
            if (module == null) continue;
            var spare = Spare(module);
            spare.IoChannel = channel;
            channel.ModuleIo = spare;
        }
    }

    private static ModuleIo Spare(ModuleIo module) => new ModuleIo(module.Session) { IoType = module.IoType, IoSignalType = module.IoSignalType, IsSpare = true };
}
