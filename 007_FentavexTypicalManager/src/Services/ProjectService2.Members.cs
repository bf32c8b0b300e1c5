/*
 * Project operations on the active project and on all projects of the data service. These cover
 * copying a project with its specifications and product structure, setting up a newly created
 * project, reading location formats and manufacturer settings, checking new ids and names, and
 * running the team calculation. Projects queries the unit of work on every access, so each method
 * sees current data. Methods that read Active or ActiveProject return empty, null or false when no
 * project is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProjectService2
    {
        /// <summary>
        /// A null criteria fetches every project; the result is not cached.
        /// </summary>
        private IEnumerable<Project> Projects => Services.DataService.FindAll<Project>(Services.DataService.UnitOfWork, null);

        /// <summary>
        /// Null when no project is active or when the active one is not a Project.
        /// </summary>
        private Project Active => ActiveProject as Project;

        /// <summary>
        /// The copy takes the source's settings, its specifications with their values and its product structure (with the
        /// instances), under the new name and id, and is committed.
        /// </summary>
        public IProject CopyProject(IProject sourceProject, string newName, string newProjectId)
        {
            var source = (Project)sourceProject;
            var copy = new Project(source.Session);
            // Copies every persistent, non-key value except the one mapped to GlobalId, so the
            // copy keeps its own key and global id. Name and ProjectId are overwritten right
            // after.
            foreach (var member in source.ClassInfo.PersistentProperties.Where(m => !m.IsKey && m.MappingField != "GlobalId"))
                member.SetValue(copy, member.GetValue(source));
            copy.Name = newName;
            copy.ProjectId = newProjectId;
            // Specifications are taken as derived copies; ToList snapshots the source's list
            // before the loop adds to the copy.
            foreach (var specification in source.Attributes.ToList())
                copy.Attributes.Add((AttributeBase)specification.Derive(null));
            using (var transferInfo = new TransferSession(ToggleState.Copy, copy))
            {
                // The source is registered against the copy before any product is cloned. Each
                // root product is then cloned with its children inside the transfer session, which
                // is disposed before the commit.
                transferInfo.Register(source, copy);
                foreach (var root in source.RootProjectProducts.ToList())
                    ProjectProduct.CloneWithChildren(root, transferInfo);
            }
            // Commits only when the source lives in a UnitOfWork; in any other session the copy
            // stays uncommitted.
            if (source.Session is UnitOfWork unitOfWork)
                Services.DataService.CommitAll(unitOfWork);
            return copy;
        }

        public IEnumerable<IProductStructureBase> GetAllProductStructureBasesFromProject(Project project)
            => new XPCollection<ProductStructureBase>(project.Session, project.GetProductStructures());

        public List<IProductStructureBase> GetProductStructureBasesFromProjects()
            => Projects.SelectMany(GetAllProductStructureBasesFromProject).ToList();

        public IEnumerable<IProject> GetAllProjects() => Projects;

        /// <summary>
        /// Compares the standards by reference.
        /// </summary>
        public IEnumerable<IProject> GetAllProjectsFromCompanyStandard(ICompanyStandard companyStandard)
            => Projects.Where(p => p.CompanyStandard == companyStandard);

        public IEnumerable<IAttributeBase> GetAllProjectSpecifications(bool onlySelected)
            => Active?.Attributes.Where(a => !onlySelected || a.Enabled) ?? Enumerable.Empty<IAttributeBase>();

        public IProject GetByGlobalId(Guid globalId) => Projects.FirstOrDefault(p => p.GlobalId == globalId);

        /// <summary>
        /// A new project belongs to the active company standard, speaks its default language and takes a derived copy of
        /// each attribute of the standard's project definition (its specifications).
        /// </summary>
        public void InitializeCreatedProject(IProject project)
        {
            var created = (Project)project;
            // An existing standard is kept. Otherwise the active standard is fetched by Oid into
            // the new project's own session, because XPO does not link objects of different
            // sessions.
            if (created.CompanyStandard == null && Services.DataContext.HasCompanyStandard)
                created.CompanyStandard = created.Session.GetObjectByKey<CompanyStandard>(Services.DataContext.CompanyStandard.Oid);
            // Without a standard or a project definition, no specifications are added.
            foreach (var attribute in created.CompanyStandard?.ProjectDefinition?.Attributes.ToList() ?? new List<AttributeBase>())
                created.Attributes.Add((AttributeBase)attribute.Derive(null));
            // The default language is set only when none is chosen.
            if (created.SelectedLanguage == null)
                created.SetSelectedLanguage(Services.LanguageService.GetDefaultLanguage());
        }

        public IEnumerable<IProjectManufacturerGroupLink> GetProjectManufacturerSettings()
            => Active?.ProjectManufacturerGroupLinks ?? Enumerable.Empty<IProjectManufacturerGroupLink>();

        /// <summary>
        /// The settings of the manufacturer groups that the module's attributes use.
        /// </summary>
        public IEnumerable<IProjectManufacturerGroupLink> GetProjectManufacturerSettings(IModuleBase module)
        {
            // Null manufacturer groups are dropped; the links keep their own order and are
            // filtered by membership in this list.
            var groups = ((ModuleBase)module).Attributes.Select(a => a.ManufacturerGroup).Where(g => g != null).ToList();
            return GetProjectManufacturerSettings().Where(l => groups.Contains(((ProjectManufacturerGroupLink)l).ManufacturerGroup));
        }

        public IEnumerable<IProject> GetProjectsWithLocationFormat(ILocationFormatBase locationFormat)
            => Projects.Where(p => p.SelectedElectricalLocationFormat == locationFormat || p.SelectedLogicalLocationFormat == locationFormat
                                   || p.SelectedScadaLocationFormat == locationFormat);

        public ILocationFormatElectrical GetSelectedLocationFormat() => ActiveProject?.SelectedElectricalLocationFormat;

        public ILocationFormatScada GetSelectedLocationFormatScada() => ActiveProject?.SelectedScadaLocationFormat;

        public ILocationFormatLogical GetSelectedLocationFormatLogical() => ActiveProject?.SelectedLogicalLocationFormat;

        public IProjectManufacturerGroupLink GetSelectedManufacturer(IManufacturerGroup manufacturerGroup, IProject project)
            => ((Project)project).ProjectManufacturerGroupLinks.FirstOrDefault(l => l.ManufacturerGroup == manufacturerGroup);

        public bool IsActiveProjectElectricalLocationFormatPresent() => GetSelectedLocationFormat() != null;

        public bool IsActiveProjectLogicalLocationFormatPresent() => GetSelectedLocationFormatLogical() != null;

        public bool IsActiveProjectScadaLocationFormatPresent() => GetSelectedLocationFormatScada() != null;

        /// <summary>
        /// Compares Oids, so a project loaded in another session still counts as active.
        /// </summary>
        public bool IsProjectActive(IProject project)
            => HasActiveProject && project != null && ((IFentavexOid)ActiveProject).Oid == ((IFentavexOid)project).Oid;

        public bool IsProjectInUsedByUser(IProject project) => ((Project)project).IsProjectInUsedByUser;

        public bool IsLocationFormatUsedInProject(ILocationFormatBase locationFormat) => GetProjectsWithLocationFormat(locationFormat).Any();

        /// <summary>
        /// The active project is read again in the current unit of work.
        /// </summary>
        public void ReloadActiveProject()
        {
            // Without an active project nothing happens; otherwise the active project, read again
            // in the unit of work, replaces it in the data context.
            if (HasActiveProject)
                Services.DataContext.SetProject(GetActiveProjectInSession(Services.DataService.UnitOfWork));
        }

        public void SetSelectedProject(IProject project) => SwitchActiveProject(project);

        /// <summary>
        /// Checks run in order: a blank id gives the required-field message, then a
        /// case-insensitive match with any existing ProjectId gives the exists message, and null
        /// means valid. Example: "p-01" is refused when "P-01" exists.
        /// </summary>
        public string ValidateNewProjectId(string projectId)
            => string.IsNullOrWhiteSpace(projectId) ? MessageCatalog.Lookup(App.ResourceKeys.Input_RequiredField)
             : Projects.Any(p => string.Equals(p.ProjectId, projectId, StringComparison.OrdinalIgnoreCase)) ? MessageCatalog.Lookup(App.ResourceKeys.Error_Project_Exists)
             : null;

        /// <summary>
        /// Same checks as for the id, but a duplicate name gives the not-unique message.
        /// </summary>
        public string ValidateNewProjectName(string projectName)
            => string.IsNullOrWhiteSpace(projectName) ? MessageCatalog.Lookup(App.ResourceKeys.Input_RequiredField)
             : Projects.Any(p => string.Equals(p.Name, projectName, StringComparison.OrdinalIgnoreCase)) ? MessageCatalog.Lookup(App.ResourceKeys.Input_NotUnique)
             : null;

        public bool CalculateAndSaveProjectProductConfiguration()
        {
            // Commits only after a finished calculation; false leaves everything uncommitted.
            if (!CalculateProjectProductConfiguration())
                return false;
            Services.DataService.CommitAll();
            return true;
        }

        /// <summary>
        /// The team's calculation of the active project; false without a project or once it was cancelled.
        /// </summary>
        public bool CalculateProjectProductConfiguration()
        {
            if (!HasActiveProject)
                return false;
            var calculation = Services.TeamWork;
            // The calculation is pointed at the active project's Oid before it begins. If it is
            // not recalculating afterwards, the method returns false without calling
            // FinishCalculation.
            calculation.SelectProject(((IFentavexOid)ActiveProject).Oid);
            calculation.BeginCalculation();
            if (!calculation.IsRecalculating)
                return false;
            calculation.FinishCalculation();
            return true;
        }

        public void CancelCalculation() => Services.TeamWork.CancelCalculation();
    }
}
