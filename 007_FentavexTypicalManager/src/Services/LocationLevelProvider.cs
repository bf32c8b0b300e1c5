/*
 * Lists location levels and project locations, and divides selected logical or SCADA typicals
 * among the project's software locations. Division indexes the active project's locations by their
 * ten level names and plug-in, then looks up each typical by its template type's level names and
 * its plug-in. It finds or links a template page of that type in the matching location and links
 * the typical onto it. Progress goes through the callback, and division stops at the first failed
 * link. SelectionKind only picks logical or SCADA locations; the rest of the code is shared.
 */
namespace Fentavex.TypicalManager.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

    internal sealed class LocationLevelProvider : TypicalServiceBase, ILocationLevelProvider
    {
        /// <summary>
        /// Keyed by SoftwareLocationKey, so lookups depend on that type's Equals and GetHashCode.
        /// </summary>
        private Dictionary<LocationLookupBase.SoftwareLocationKey, SoftwareLocation> locationCache;

        private enum SelectionKind
        {
            Logical,
            Scada
        }

        public IEnumerable<ISelectionTypicalLogical> FilterLogicalTypicals(List<ISelectionTypicalLogical> logicalTypicals, out string message, TypicalCountCallback typicalCountCallback)
            => Divide(SelectionKind.Logical, logicalTypicals, out message, typicalCountCallback);

        public IEnumerable<ISelectionTypicalScada> FilterScadaTypicals(List<ISelectionTypicalScada> scadaTypicals, out string message, TypicalCountCallback typicalCountCallback)
            => Divide(SelectionKind.Scada, scadaTypicals, out message, typicalCountCallback);

        public IEnumerable<LocationLevelLogical> GetLogicalLevels() => Levels().Select(l => new LocationLevelLogical(l)).ToList();

        public IEnumerable<LocationLevelScada> GetScadaLevels() => Levels().Select(l => new LocationLevelScada(l)).ToList();

        public IEnumerable<ILogicalLocation> GetLogicalLocations(IProject project, string locationLevel)
            => Locations(SelectionKind.Logical, project).Where(l => l.PluginModuleSetting?.Name == locationLevel).Cast<ILogicalLocation>().ToList();

        public IEnumerable<IScadaLocation> GetScadaLocations(IProject project, string locationLevel)
            => Locations(SelectionKind.Scada, project).Where(l => l.PluginModuleSetting?.Name == locationLevel).Cast<IScadaLocation>().ToList();

        /// <summary>Locks the selected templates.</summary>
        public void SaveBasics(List<IFentavexBase> typicals) => SetLocked(typicals, true);

        /// <summary>Unlocks the selected templates.</summary>
        public void DeleteBasics(List<IFentavexBase> typicals) => SetLocked(typicals, false);

        private static void SetLocked(List<IFentavexBase> typicals, bool locked)
        {
            // Items that are not TemplateSoftware are ignored.
            foreach (var template in typicals.OfType<TemplateSoftware>())
                template.IsLocked = locked;
        }

        /// <summary>
        /// None is left out, and Distinct drops enum names that share a value.
        /// </summary>
        private static IEnumerable<LocationLevel> Levels() => Enum.GetValues(typeof(LocationLevel)).Cast<LocationLevel>().Where(l => l != LocationLevel.None).Distinct();

        /// <summary>
        /// A null project, or one that is not a Project, yields no locations.
        /// </summary>
        private List<SoftwareLocation> Locations(SelectionKind kind, IProject project)
            => ((project as Project)?.SoftwareLocations ?? Enumerable.Empty<SoftwareLocation>())
                .Where(l => kind == SelectionKind.Logical ? l is LogicalLocation : l is ScadaLocation).ToList();

        /// <summary>
        /// Each typical goes onto the page of its template type in the location whose level names equal its template
        /// type's level names (and whose plug-in is the typical's); typicals without such a location stay out.
        /// The first link that fails stops the division with the linker's message.
        /// </summary>
        private IEnumerable<T> Divide<T>(SelectionKind kind, List<T> typicals, out string message, TypicalCountCallback typicalCountCallback) where T : ISelectionTypicalSoftware
        {
            message = null;
            var project = ServiceLocator.Resolve<IProjectService>().ActiveProject;
            // Rebuilt on every division, so it reflects the active project's locations at the time
            // of the call.
            locationCache = new Dictionary<LocationLookupBase.SoftwareLocationKey, SoftwareLocation>();
            foreach (var location in Locations(kind, project))
                locationCache[Key(new[] { location.Level1, location.Level2, location.Level3, location.Level4, location.Level5, location.Level6, location.Level7, location.Level8, location.Level9, location.Level10 }, location.PluginModuleSetting)] = location;
            var divided = new List<T>();
            // The loop ends as soon as a link failure sets the message; typicals already divided
            // stay divided.
            for (var i = 0; i < typicals.Count && message == null; i++)
            {
                // Progress is 1-based: the third of ten typicals reports (3, 10) before it is
                // handled.
                typicalCountCallback?.Invoke(i + 1, typicals.Count);
                var type = typicals[i].TemplateTypeSoftware as TemplateTypeSoftware;
                var names = type?.LocationFormatLevelNames.OrderBy(n => n.SequenceNumber).Select(n => n.Name).ToArray();
                // Skipped without a message when the template type is missing or no location
                // matches.
                if (type == null || !locationCache.TryGetValue(Key(names, (typicals[i].TypicalSoftware as TypicalPlugin)?.PluginModuleSetting), out var target))
                    continue;
                var linker = serviceContainer.Linker;
                // The last page of this template type already in the location is reused; otherwise
                // the type's template is linked to the location to make one.
                var page = target.TemplateSoftwares.LastOrDefault(t => t.TemplateTypeSoftware == type)
                    ?? (type.TemplateSoftware == null ? null : linker.Link(target, type.TemplateSoftware) as TemplateSoftware);
                if (page == null || linker.Link(page, typicals[i]) == null)
                    message = linker.FailMessage;
                else
                    divided.Add(typicals[i]);
            }
            return divided;
        }

        private static LocationLookupBase.SoftwareLocationKey Key(string[] names, PluginModuleSetting plugin)
        {
            // Pads to ten names with empty strings and keeps only the first ten: names ("A", "B")
            // give ("A", "B", "", …, ""), and a missing plug-in keys as Guid.Empty.
            var n = names.Concat(Enumerable.Repeat(string.Empty, 10)).ToArray();
            return new LocationLookupBase.SoftwareLocationKey(n[0], n[1], n[2], n[3], n[4], n[5], n[6], n[7], n[8], n[9], plugin?.GlobalId ?? Guid.Empty);
        }
    }
}
