/*
 * Exposes the team-calculation state of a project as ITeamCalculationController. Most values are
 * read from _configurationCache, and each one falls back to an empty collection, false, Guid.Empty
 * or null while that cache is null. The calculation duration is computed on first read and then
 * kept. The two team events keep no subscribers here: add and remove pass each handler on to the
 * shared ITeamActivityNotifier taken from SharedProjectCache for TeamWorkMenuManager.
 */
namespace Fentavex.TypicalManager.Services
{
    internal partial class TeamWorkState : SharedProjectCache<TeamWorkState, ITeamCalculationController>, ITeamCalculationController
    {
        private readonly object _syncRoot;
        private ProjectConfigurationCache _configurationCache;
        private System.TimeSpan _calculationDuration;
        private bool _calculationDurationLoaded;

        public TeamWorkState()
        {
            _syncRoot = new object();
        }

        public System.EventHandler<Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto.GuiTeamCalculationChange> OnCalculationStateChanged { get; set; }

        /// <summary>
        /// The loaded flag, not the value, decides whether to compute, so a result of TimeSpan.Zero
        /// is still cached and ComputeCalculationDuration runs only on the first read.
        /// </summary>
        public System.TimeSpan CalculationDuration2
        {
            get
            {
                if (!_calculationDurationLoaded)
                {
                    _calculationDuration = ComputeCalculationDuration();
                    _calculationDurationLoaded = true;
                }

                return _calculationDuration;
            }
        }

        /// <summary>
        /// Without a cache, each call builds a new empty dictionary. Entries added to that
        /// dictionary are not stored anywhere, and the next call returns another empty one.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<Fentavex.TypicalManager.Interface.DataLayer.ProjectConfigurationCalculationItemDto>> ConfigurationCheatSheets
            => _configurationCache?.ConfigurationItemsCheatSheets
               ?? new System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<Fentavex.TypicalManager.Interface.DataLayer.ProjectConfigurationCalculationItemDto>>();

        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<System.Guid>> SelectedProductModules
            => _configurationCache?.SelectedProductModules
               ?? new System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<System.Guid>>();

        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<System.Guid>>> SelectedProductModuleAttributes
            => _configurationCache?.SelectedProductModuleAttributes
               ?? new System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<System.Guid>>>();

        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<System.Guid>>> SelectedProductModuleTypicals
            => _configurationCache?.SelectedProductModuleTypicals
               ?? new System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.HashSet<System.Guid>>>();

        public bool UseConfigurationForIsSelected { get; private set; }

        /// <summary>
        /// True only while a cache exists and its IsCalculationRunning flag is set.
        /// </summary>
        public bool HasSelectedItems
            => _configurationCache != null && _configurationCache.IsCalculationRunning;

        public bool HasState
            => _configurationCache != null;

        /// <summary>
        /// True only while a cache exists and reports IsCalculating, a different flag from the one
        /// HasSelectedItems reads.
        /// </summary>
        public bool IsAvailable
            => _configurationCache != null && _configurationCache.IsCalculating;

        /// <summary>
        /// Returns the cache's Fingerprint, or Guid.Empty when no cache is held.
        /// </summary>
        public System.Guid CalculationId
            => _configurationCache?.Fingerprint ?? System.Guid.Empty;

        /// <summary>
        /// Null both when no cache is held and when the cache's own id is null.
        /// </summary>
        public System.Nullable<System.Guid> CurrentProjectId
            => _configurationCache?.ProjectConfigurationCalculationId;

        public event System.EventHandler<Fentavex.TypicalManager.Interface.DataLayer.TeamActivityDto> TeamMemberClaimed
        {
            add
            {
                // The notifier is looked up again on each add and each remove. A handler is
                // removed from whichever instance SharedProjectCache returns at removal time.
                var notifier = SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance;
                notifier.TeamMemberClaim += value;
            }
            remove
            {
                var notifier = SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance;
                notifier.TeamMemberClaim -= value;
            }
        }

        public event System.EventHandler<System.Collections.Generic.IEnumerable<Fentavex.TypicalManager.Interface.DataLayer.TeamWorkMenuItemDto>> TeamMemberMenuItemChanged
        {
            add
            {
                var notifier = SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance;
                notifier.TeamMemberMenuItemChange += value;
            }
            remove
            {
                var notifier = SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance;
                notifier.TeamMemberMenuItemChange -= value;
            }
        }
    }
}
