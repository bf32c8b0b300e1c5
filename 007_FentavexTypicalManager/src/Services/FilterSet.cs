/*
 * Holds five lazily built filter lists, each of a different list interface, and exposes them
 * through private properties. The constructor passes each Lazy wrapper to ArgumentGuard.CastAs
 * with its own resource message, then stores the wrappers themselves. The constructor never reads
 * a Value, so the lists are created only when something first reads the Lazy.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services;

using System;

internal class FilterSet : IFilterPropertyProvider
{
    private readonly Lazy<IPanelFilterList> moduleFilter;

    private readonly Lazy<IConfiguredFilterList> productFilter;

    private readonly Lazy<IModuleFilterList> ioPositionFilter;

    private readonly Lazy<IDefaultFilterList> ioHardwareStructureFilter;

    private readonly Lazy<IRestrictedFilterList> ioHardwareStructureIOChannelFilter;

    public FilterSet(Lazy<IPanelFilterList> moduleFilter, Lazy<IConfiguredFilterList> productFilter, Lazy<IModuleFilterList> ioPositionFilter, Lazy<IDefaultFilterList> ioHardwareStructureFilter, Lazy<IRestrictedFilterList> ioHardwareStructureIOChannelFilter)
    {
        // All five checks run before the first field is assigned, so a check that stops
        // construction leaves no field set.
        ArgumentGuard.CastAs(moduleFilter, ResourceStrings.GetMessage(22440));
        ArgumentGuard.CastAs(productFilter, ResourceStrings.GetMessage(22479));
        ArgumentGuard.CastAs(ioPositionFilter, ResourceStrings.GetMessage(22520));
        ArgumentGuard.CastAs(ioHardwareStructureFilter, ResourceStrings.GetMessage(22567));
        ArgumentGuard.CastAs(ioHardwareStructureIOChannelFilter, ResourceStrings.GetMessage(22632));
        // The arguments themselves are stored; whatever CastAs returns is discarded here.
        this.moduleFilter = moduleFilter;
        this.productFilter = productFilter;
        this.ioPositionFilter = ioPositionFilter;
        this.ioHardwareStructureFilter = ioHardwareStructureFilter;
        this.ioHardwareStructureIOChannelFilter = ioHardwareStructureIOChannelFilter;
    }

    /// <summary>
    /// Each property returns the Lazy wrapper, not the list, so reading Value is what builds it.
    /// </summary>
    private Lazy<IPanelFilterList> ModuleFilter => moduleFilter;

    private Lazy<IConfiguredFilterList> ProductFilter => productFilter;

    private Lazy<IModuleFilterList> IOPositionFilter => ioPositionFilter;

    private Lazy<IDefaultFilterList> IOHardwareStructureFilter => ioHardwareStructureFilter;

    private Lazy<IRestrictedFilterList> IOHardwareStructureIOChannelFilter => ioHardwareStructureIOChannelFilter;
}
