namespace Fentavex.TypicalManager.Services
{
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
        /// The templates placed in the software locations (and their sub-locations) of the projects whose number the
        /// criteria takes.
        /// </summary>
        private IEnumerable<TemplateSoftware> Templates(string criteria, string projectNo)
        {
            var locations = new XPCollection<Project>(SessionUnitOfWork, CriteriaOperator.Parse(criteria, projectNo)).SelectMany(p => p.SoftwareLocations).ToList();
            for (var i = 0; i < locations.Count; i++)
                locations.AddRange(locations[i].SubLocations.Where(s => !locations.Contains(s)));
            return locations.SelectMany(l => l.TemplateSoftwares).Distinct();
        }

        private IEnumerable<TemplateSoftware> ProjectTemplates(string projectNo) => Templates("ProjectId = ?", projectNo);

        private IEnumerable<TemplateSoftware> FoundTemplates(string projectNo) => Templates("StartsWith(ProjectId, ?)", projectNo);

        public IEnumerable<ISelectionTypicalLogical> GetLogicalSelections(string projectNo)
            => ProjectTemplates(projectNo).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalLogical>();

        public IEnumerable<ISelectionTypicalLogical> FindLogicalSelections(string projectNo)
            => FoundTemplates(projectNo).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalLogical>();

        public IEnumerable<ISelectionTypicalScada> GetScadaSelections(string projectNo)
            => ProjectTemplates(projectNo).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalScada>();

        public IEnumerable<ISelectionTypicalScada> FindScadaSelections(string projectNo)
            => FoundTemplates(projectNo).SelectMany(t => t.SelectionTypicalSoftwares).OfType<SelectionTypicalScada>();

        public IEnumerable<ITemplateLogical> GetLogicalTemplates(string projectNo) => ProjectTemplates(projectNo).OfType<TemplateLogical>();

        public IEnumerable<ITemplateLogical> GetAllLogicalTemplates() => new XPCollection<TemplateLogical>(SessionUnitOfWork, (CriteriaOperator)null);

        public IEnumerable<ITemplateScada> GetScadaTemplates(string projectNo) => ProjectTemplates(projectNo).OfType<TemplateScada>();

        public IEnumerable<ITemplateScada> GetAllScadaTemplates() => new XPCollection<TemplateScada>(SessionUnitOfWork, (CriteriaOperator)null);
    }
}
