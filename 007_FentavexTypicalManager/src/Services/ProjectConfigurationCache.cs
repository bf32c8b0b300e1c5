/*
 * Wraps one project-configuration calculation and keeps its calculation items in Guid-keyed lookup
 * tables. The first constructor saves a new configuration through IDatProjectConfigurationService,
 * keeps the calculation it returns, and builds the tables from the configuration's own items. The
 * second constructor takes an existing calculation and reads its items back by
 * ProjectConfigurationCalculationId. Both fill the tables with PopulateConfigurationDictionarys
 * between two traces that carry the same message id. All the state properties read the wrapped
 * calculation's CalculateState.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services;

internal partial class ProjectConfigurationCache
{
    /// <summary>
    /// Set once by either constructor, and every state property reads through it.
    /// </summary>
    private readonly IProjectConfigurationCalculation _calculation;

    #region Internal - Constructors - new

    internal ProjectConfigurationCache(IInstanceItemConfiguration configuration, IGuiProgressProcessor progressProcessor, int mode)
    {
        var tracker = new ScopeTracker(ScopeContext.Current, null, null, false);
        tracker.Trace(ResourceStrings.GetMessage(67619), null, false);
        var datProjectConfigurationService = ServiceLocator.Get<IDatProjectConfigurationService>();
        // Must run before PopulateConfigurationDictionarys so that the calculation exists when the
        // tables are built; mode and progressProcessor go to the save unchanged.
        _calculation = datProjectConfigurationService.SaveConfiguration(configuration, progressProcessor, mode);
        PopulateConfigurationDictionarys(configuration.Items);
        tracker.Trace(ResourceStrings.GetMessage(67619), null);
    }

    #endregion

    /// <summary>
    /// Not readonly because the ConfigurationItems and ConfigurationItemsCheatSheets setters may
    /// swap in another dictionary.
    /// </summary>
    private Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>> _configurationItems = new Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>>();
    private Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>> _configurationItemsCheatSheets = new Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>>();
    /// <summary>
    /// Readonly, so these instances last as long as the cache and only their contents can change.
    /// </summary>
    private readonly Dictionary<Guid, HashSet<Guid>> _selectedProductModules = new Dictionary<Guid, HashSet<Guid>>();
    private readonly Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>> _selectedProductModuleAttributes = new Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>>();
    private readonly Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>> _selectedProductModuleTypicals = new Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>>();

    #region Internal - Constructors - load

    internal ProjectConfigurationCache(IProjectConfigurationCalculation calculation)
    {
        // Assigned before any other step; a null calculation throws at the item lookup below.
        _calculation = calculation;
        
        var tracker = new ScopeTracker(ScopeContext.Current, null, null, false);
        tracker.Trace(ResourceStrings.GetMessage(67638), null, false);
        var items = ServiceLocator.Get<IDatProjectConfigurationService>().GetCalculationItems(calculation.ProjectConfigurationCalculationId);
        PopulateConfigurationDictionarys(items);
        tracker.Trace(ResourceStrings.GetMessage(67638), null);
    }

    #endregion

    #region Internal - Properties - Accessor

    /// <summary>
    /// Returns the stored dictionary itself, so any change a caller makes to it is seen by the
    /// cache.
    /// </summary>
    internal Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>> ConfigurationItems
    {
        get => _configurationItems;
        private set => _configurationItems = value;
    }

    internal Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>> ConfigurationItemsCheatSheets
    {
        get => _configurationItemsCheatSheets;
        private set => _configurationItemsCheatSheets = value;
    }

    internal Dictionary<Guid, HashSet<Guid>> SelectedProductModules => _selectedProductModules;

    internal Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>> SelectedProductModuleAttributes => _selectedProductModuleAttributes;

    internal Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>> SelectedProductModuleTypicals => _selectedProductModuleTypicals;

    /// <summary>
    /// True for Valid and for Obsolete; any other state, Absent included, gives false.
    /// </summary>
    internal bool IsCalculating => _calculation.CalculateState == ProjectConfigurationCalculationState.Valid || _calculation.CalculateState == ProjectConfigurationCalculationState.Obsolete;

    /// <summary>
    /// Narrower than IsCalculating, since only Valid counts.
    /// </summary>
    internal bool IsCalculationRunning => _calculation.CalculateState == ProjectConfigurationCalculationState.Valid ;
    
    /// <summary>
    /// The only accessor that accepts a null _calculation, giving Absent instead of throwing.
    /// </summary>
    internal ProjectConfigurationCalculationState CalculateState => _calculation?.CalculateState ?? ProjectConfigurationCalculationState.Absent;
    
    internal Guid ProjectConfigurationCalculationId => _calculation.ProjectConfigurationCalculationId;

    internal Guid Fingerprint => _calculation.Fingerprint;

    #endregion
}
