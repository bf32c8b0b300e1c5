/*
 * Wraps a business-layer project for API callers. It passes the file and directory properties
 * through to that project and saves each change at once.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Api.ApplicationService;

public class Project
{
    private readonly BusinessLayer.BusinessObjects.Project fProject;

    internal Project(BusinessLayer.BusinessObjects.Project project)
    {
        fProject = project;
    }

    public string Name => fProject.Name;

    public string ProjectId => fProject.ProjectId;

    public string ProjectFile
    {
        get => fProject.AutoCadProjectFile;
        // Each setter assigns the value and then commits all pending data-service changes. One
        // assignment therefore persists immediately, together with anything else still
        // uncommitted.
        set
        {
            fProject.AutoCadProjectFile = value;
            ServiceLocator.Get<IDataService>().CommitAll();
        }
    }

    public string TemplateFile
    {
        get => fProject.AutoCadTemplateFile;
        set
        {
            fProject.AutoCadTemplateFile = value;
            ServiceLocator.Get<IDataService>().CommitAll();
        }
    }

    public string TypicalDirectory
    {
        get => fProject.CompanyStandard.AutoCADTypicalDirectory;
        // The typical directory belongs to the owning company standard, so setting it here changes
        // it for every project of that standard.
        set
        {
            fProject.CompanyStandard.AutoCADTypicalDirectory = value;
            ServiceLocator.Get<IDataService>().CommitAll();
        }
    }

    /// <summary>
    /// SynchronizationService uses this to reselect the caller's project after an import.
    /// </summary>
    internal BusinessLayer.BusinessObjects.Project GetTypicalManagerProject()
    {
        return fProject;
    }

    /// <summary>
    /// Starts empty and belongs to this wrapper instance only.
    /// </summary>
    public List<ElectricalLocation> ElectricalLocations { get; } = new();

    public void Reload()
    {
        fProject?.Reload();
    }
}
