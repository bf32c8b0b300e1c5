/*
 * Manages projects and the single active project. It switches, sets, reloads and queries the
 * active project, and creates, copies and deletes projects. It reads the product structures,
 * specifications, location formats and manufacturer settings tied to projects, and validates new
 * project ids and names. It also runs the project product configuration calculation, which
 * CancelCalculation stops and ProcessingProgress reports on.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IProjectService  
    {
        IGuiProgressController ProcessingProgress { get; }

        IProject ActiveProject { get; }
        bool HasActiveProject { get; }

        void SwitchActiveProject(IProject project);
        bool Set(IProject project);
        void EnsureTeamWorkDatabaseObjects(int projectOid);
        void Delete(IProject project);
        IProject CopyProject(IProject sourceProject, string newName, string newProjectId);
        /// <summary>
        /// XPO persistent objects belong to one session. This method returns the active project as
        /// an object of the given Session, so it can be used with other objects of that session.
        /// </summary>
        IProject GetActiveProjectInSession(Session session);
        IEnumerable<IProductStructureBase> GetAllProductStructureBasesFromProject(IProject project);
        List<IProductStructureBase> GetProductStructureBasesFromProjects();
        IEnumerable<IProject> GetAllProjects();
        IEnumerable<IProject> GetAllProjectsFromCompanyStandard(ICompanyStandard companyStandard);
        IEnumerable<IAttributeBase> GetAllProjectSpecifications(bool onlySelected);
        IEnumerable<IProductStructureBase> GetProductStructureBasesByFilterStringInProject(string filterString, IProject project);
        IProject GetByGlobalId(System.Guid globalId);
        void InitializeCreatedProject(IProject project);
        IEnumerable<IProjectManufacturerGroupLink> GetProjectManufacturerSettings();
        IEnumerable<IProjectManufacturerGroupLink> GetProjectManufacturerSettings(IModuleBase module);
        IEnumerable<IProject> GetProjectsWithLocationFormat(ILocationFormatBase locationFormat);
        ILocationFormatElectrical GetSelectedLocationFormat();
        ILocationFormatScada GetSelectedLocationFormatScada();
        ILocationFormatLogical GetSelectedLocationFormatLogical();
        IProjectManufacturerGroupLink GetSelectedManufacturer(IManufacturerGroup manufacturerGroup, IProject project);
        bool IsActiveProjectElectricalLocationFormatPresent();
        bool IsActiveProjectLogicalLocationFormatPresent();
        bool IsActiveProjectScadaLocationFormatPresent();
        bool IsProjectActive(IProject project);
        bool IsProjectInUsedByUser(IProject project);
        bool IsLocationFormatUsedInProject(ILocationFormatBase locationFormat);
        void ReloadActiveProject();
        void SetSelectedProject(IProject project);
        /// <summary>
        /// These two validators return a string, unlike the panel and manufacturer group services,
        /// which return a ValidationResultDto.
        /// </summary>
        string ValidateNewProjectId(string projectId);
        string ValidateNewProjectName(string projectName);
        /// <summary>
        /// Both calculation entry points return a bool, and CancelCalculation is their cancel
        /// counterpart.
        /// </summary>
        bool CalculateAndSaveProjectProductConfiguration();
        bool CalculateProjectProductConfiguration();
        void CancelCalculation();
    }
}
