/*
 * Finds the software templates, and their logical and SCADA selection typicals, placed in the
 * active project's software locations, chosen by the name of each location's plug-in module
 * setting. Get methods match that name exactly, Find methods match names beginning with it, and
 * the GetAll methods read every logical or SCADA template of the session.
 */
namespace Fentavex.TypicalManager.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

    internal sealed partial class TypicalProgressService
    {
        public IGuiProgressController ProgressController => progressController;

        /// <summary>
        /// The active project, whose software locations the location screens show.
        /// </summary>
        private Project ActiveProject => serviceContainer.DataContext.Project as Project;

        /// <summary>
        /// The templates placed in the active project's software locations (and their sub-locations) of the manufacturer
        /// (the location's plug-in) that the name takes.
        /// </summary>
        private IEnumerable<TemplateSoftware> Templates(Func<string, bool> manufacturer)
        {
            // A location without a plug-in setting counts as named empty; with no active project
            // the list is empty.
            var locations = (ActiveProject?.SoftwareLocations.Where(l => manufacturer(l.PluginModuleSetting?.Name ?? string.Empty)) ?? Enumerable.Empty<SoftwareLocation>()).ToList();
            // The list grows while it is walked, so sub-locations at any depth are reached
            // whatever their plug-in; the Contains check keeps each location once and ends the
            // walk on cycles.
            for (var i = 0; i < locations.Count; i++)
                locations.AddRange(locations[i].SubLocations.Where(s => !locations.Contains(s)));
            // Distinct keeps a template placed in several locations only once.
            return locations.SelectMany(l => l.TemplateSoftwares).Distinct();
        }

        /// <summary>
        /// Names are never null here, so a null manufacturer matches no location.
        /// </summary>
        private static Func<string, bool> Named(string manufacturer) => name => name == manufacturer;

        /// <summary>
        /// A null prefix becomes empty and matches every location; "AB" matches "ABC", with the
        /// culture-sensitive StartsWith.
        /// </summary>
        private static Func<string, bool> Starting(string manufacturer) => name => name.StartsWith(manufacturer ?? string.Empty);

        public IEnumerable<ISelectionTypicalLogical> GetLogicalSelections(string manufacturer)
            => Templates(Named(manufacturer)).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalLogical>();

        public IEnumerable<ISelectionTypicalLogical> FindLogicalSelections(string manufacturer)
            => Templates(Starting(manufacturer)).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalLogical>();

        public IEnumerable<ISelectionTypicalScada> GetScadaSelections(string manufacturer)
            => Templates(Named(manufacturer)).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalScada>();

        public IEnumerable<ISelectionTypicalScada> FindScadaSelections(string manufacturer)
            => Templates(Starting(manufacturer)).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalScada>();

        public IEnumerable<ITemplateLogical> GetLogicalTemplates(string manufacturer) => Templates(Named(manufacturer)).OfType<TemplateLogical>();

        /// <summary>
        /// A null criteria loads every logical template of the session, not only those of the
        /// active project.
        /// </summary>
        public IEnumerable<ITemplateLogical> GetAllLogicalTemplates() => new XPCollection<TemplateLogical>(SessionUnitOfWork, (CriteriaOperator)null);

        public IEnumerable<ITemplateScada> GetScadaTemplates(string manufacturer) => Templates(Named(manufacturer)).OfType<TemplateScada>();

        public IEnumerable<ITemplateScada> GetAllScadaTemplates() => new XPCollection<TemplateScada>(SessionUnitOfWork, (CriteriaOperator)null);
    }
}
