/*
 * Holds the configuration calculation of the selected project: the current and previous
 * ProjectConfigurationCache, a dirty flag, timing and a cached impact log. A calculation runs
 * BeginCalculation, ProcessInstanceItems, then FinishCalculation or CancelCalculation; its start
 * and end claim and release the team activity through the shared TeamWorkMenuManager, so other
 * members see the project locked. RefreshCalculationState reloads the saved calculation when its
 * fingerprint changes. State changes raise OnCalculationStateChanged with a status taken from the
 * cache and the dirty flag.
 */
namespace Fentavex.TypicalManager.Services
{
    using System;
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
    using Fentavex.TypicalManager.Interface.DataLayer;

    /// <summary>
    /// The configuration calculation of the selected project, shared by the team through the calculation snapshots.
    /// </summary>
    internal partial class TeamWorkState
    {
        /// <summary>
        /// Null means no project is selected; refreshing and project logging then do nothing.
        /// </summary>
        private int? _projectId;
        private bool _isRecalculating;
        /// <summary>
        /// Set by ResetCalculation and cleared only when ProcessInstanceItems builds a new cache.
        /// </summary>
        private bool _isDirty;
        private DateTime _calculationStart;
        /// <summary>
        /// The cache before the last replacement, kept so the earlier selections can still be
        /// compared.
        /// </summary>
        private ProjectConfigurationCache _previousCache;
        private IInstanceItemConfiguration _configuration;
        /// <summary>
        /// The first log read is reused by GetCalculationLog until new logs are added or the cache
        /// is reloaded.
        /// </summary>
        private CalculationLog _calculationLog;

        private static IDatProjectConfigurationService Configurations => ServiceLocator.Get<IDatProjectConfigurationService>();

        /// <summary>
        /// All states share the single cached manager, so they see one claim per instance.
        /// </summary>
        private static TeamWorkMenuManager Team => (TeamWorkMenuManager)SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance;

        /// <summary>
        /// Subscriptions are passed on to TeamMemberClaimed.
        /// </summary>
        public event EventHandler<TeamActivityDto> ActivityChanged
        {
            add => TeamMemberClaimed += value;
            remove => TeamMemberClaimed -= value;
        }

        public event EventHandler<IEnumerable<TeamWorkMenuItemDto>> MenuItemsChanged
        {
            add => TeamMemberMenuItemChanged += value;
            remove => TeamMemberMenuItemChanged -= value;
        }

        public bool IsRecalculating => _isRecalculating;

        public bool IsDirty => _isDirty;

        /// <summary>
        /// Locked when the project is claimed by another instance: claimed, and not releasable by
        /// this one.
        /// </summary>
        public bool IsLocked => _projectId.HasValue && Team.IsMemberClaimed(_projectId.Value) && !Team.CanReleaseMember(_projectId.Value);

        public TimeSpan CalculationDuration => CalculationDuration2;

        public Guid? ActiveSlotId => CurrentProjectId;

        /// <summary>
        /// Without a cache a new empty dictionary is returned on every call, so changes to it are
        /// not kept.
        /// </summary>
        public Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>> ItemsBySlot
            => _configurationCache?.ConfigurationItems ?? new Dictionary<Guid, HashSet<ProjectConfigurationCalculationItemDto>>();

        public Dictionary<Guid, HashSet<Guid>> ItemIdsBySlot => SelectedProductModules;

        public Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>> ItemIdsByGroupAndSlot => SelectedProductModuleAttributes;

        public Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>> PreviousItemIdsByGroupAndSlot
            => _previousCache?.SelectedProductModuleAttributes ?? new Dictionary<Guid, Dictionary<Guid, HashSet<Guid>>>();

        public Guid ConfigurationId => CalculationId;

        public void BeginCalculation()
        {
            // The start time feeds CalculationDuration; the project is claimed with status
            // CalculateConfiguration.
            _isRecalculating = true;
            _calculationStart = DateTime.Now;
            SetActivityStatus(TeamActivityStatus.CalculateConfiguration);
        }

        public void CancelCalculation()
        {
            // Drops the instance items, which GetConfigurationRepository then no longer has; the
            // caches stay as they were.
            _isRecalculating = false;
            _configuration = null;
            SetActivityStatus(TeamActivityStatus.None);
        }

        public void ApplyMenuItem(MenuItemType menuItemType)
        {
            Team.SetMenuItem(menuItemType, Environment.UserName);
        }

        public void SetActivityStatus(TeamActivityStatus status)
        {
            // None releases this instance's claim; any other status claims the project.
            if (status == TeamActivityStatus.None)
                Team.ReleaseAllMembers();
            else
                Team.Claim(status, Environment.UserName);
        }

        public void ResetCalculation()
        {
            // The old cache becomes the previous one and the current one is dropped, so the raised
            // status is Absent; dirty only shows as Reload once a refresh loads a cache again.
            _previousCache = _configurationCache;
            _configurationCache = null;
            _calculationDurationLoaded = false;
            _isDirty = true;
            RaiseCalculationStateChanged(true);
        }

        /// <summary>
        /// Compares the argument with the selected project id.
        /// </summary>
        public bool IsCalculated(int companyStandardId) => _projectId == companyStandardId && IsAvailable;

        public void SetOptionalSlot(int? companyStandardId)
        {
            // Null clears the selection and both caches without raising an event.
            if (companyStandardId.HasValue)
                SelectProject(companyStandardId.Value);
            else
            {
                _projectId = null;
                _configurationCache = null;
                _previousCache = null;
            }
        }

        public void SelectSlot(int companyStandardId)
        {
            // A default configuration is created before selecting, so the following refresh can
            // find one.
            Configurations.CreateDefaultConfiguration(companyStandardId);
            SelectProject(companyStandardId);
        }

        public IProjectConfigurationRepository GetConfigurationRepository() => new ProjectConfigurationRepository(_configuration);

        public void ProcessInstanceItems(IInstanceItemConfiguration item, IGuiProgressProcessor progressProcessor, int saveCalculationItemsWithTSBlockSize)
        {
            // The new cache is built from the processed items, the old one becomes previous, and
            // the dirty flag is cleared.
            _configuration = item;
            _previousCache = _configurationCache;
            _configurationCache = new ProjectConfigurationCache(item, progressProcessor, saveCalculationItemsWithTSBlockSize);
            _isDirty = false;
        }

        public void FinishCalculation()
        {
            _isRecalculating = false;
            // Duration runs from BeginCalculation; the claim is released before the change is
            // raised as a user action.
            _calculationDuration = DateTime.Now - _calculationStart;
            _calculationDurationLoaded = true;
            SetActivityStatus(TeamActivityStatus.None);
            RaiseCalculationStateChanged(true);
        }

        public void SelectProject(int projectId)
        {
            // Only a different project drops both caches; reselecting the same one keeps them and
            // only refreshes.
            if (_projectId != projectId)
            {
                _configurationCache = null;
                _previousCache = null;
            }
            _projectId = projectId;
            RefreshCalculationState();
        }

        public void LogImpacts(List<CalculationImpactLog> impactLogs)
        {
            // Nothing is written without a cache, a project or any entries.
            if (_configurationCache == null || !_projectId.HasValue || impactLogs.Count == 0)
                return;
            var configurations = Configurations;
            // The entries go with the difference between database and local time.
            configurations.AddLogOfProject(CalculationId, _projectId.Value, impactLogs, configurations.GetDatabaseDateTimeDiff());
            // Dropping the cached log makes the next read fetch the new entries.
            _calculationLog = null;
        }

        public void LogImpactsForCompany(List<CalculationImpactLog> impactLogs, ICompanyStandard companyStandard)
        {
            // The company must implement IFentavexGuid, whose GlobalId names the library.
            if (impactLogs.Count == 0 || companyStandard is not IFentavexGuid library)
                return;
            var configurations = Configurations;
            configurations.AddLogOfLibrary(library.GlobalId, impactLogs, configurations.GetDatabaseDateTimeDiff());
        }

        public void ClearCalculationLogs()
        {
            _calculationLog = null;
        }

        /// <summary>
        /// The calculation of the project as the team last saved it; the items are read again when its fingerprint
        /// differs from the one held.
        /// </summary>
        public void RefreshCalculationState()
        {
            if (!_projectId.HasValue)
                return;
            // Without a saved calculation the cache becomes null but the previous cache stays.
            var calculation = Configurations.GetProjectConfiguration(_projectId.Value);
            if (calculation == null)
                _configurationCache = null;
            else if (_configurationCache == null || _configurationCache.Fingerprint != calculation.Fingerprint)
            {
                // The replaced cache becomes previous; the duration and log are read again for the
                // new calculation.
                _previousCache = _configurationCache;
                _configurationCache = new ProjectConfigurationCache(calculation);
                _calculationDurationLoaded = false;
                _calculationLog = null;
            }
            // Raised on every refresh, changed or not, and never as a user action.
            RaiseCalculationStateChanged(false);
        }

        public CalculationLog GetCalculationLog(int typicalId)
        {
            // Without a cache an empty log is returned and not cached.
            if (_configurationCache == null)
                return new CalculationLog { Logs = new List<CalculationImpactLog>() };
            // The first result is cached and returned for later calls.
            return _calculationLog ??= Configurations.GetLogs(CalculationId, typicalId);
        }

        public void SetUseCache(bool useSpecialized)
        {
            UseConfigurationForIsSelected = useSpecialized;
        }

        public TeamActivityDto GetActivitySnapshot() => Team.GetCurrentActivity();

        /// <summary>
        /// Taken from the cache's CalculateTime; zero when there is no cache.
        /// </summary>
        private System.TimeSpan ComputeCalculationDuration() => _configurationCache?.CalculateTime ?? TimeSpan.Zero;

        private void RaiseCalculationStateChanged(bool isUserAction)
        {
            // The change counts as the current user's when no activity exists or its user name
            // matches; ModifiedOn falls back to now.
            var activity = Team.GetCurrentActivity();
            OnCalculationStateChanged?.Invoke(this, new GuiTeamCalculationChange
            {
                Status = _configurationCache == null ? ProjectViewStatus.Absent : _isDirty ? ProjectViewStatus.Reload : ProjectViewStatus.Valid,
                IsValid = IsAvailable,
                IsUserAction = isUserAction,
                IsChangedByCurrentUser = activity == null || activity.ActionByUser == Environment.UserName,
                ActionByUser = activity?.ActionByUser,
                ModifiedOn = activity?.ModifiedOn ?? DateTime.Now,
            });
        }
    }
}
