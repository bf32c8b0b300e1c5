/*
 * Wraps a business-layer project. Its name, number and AutoCAD file settings are read live from
 * the wrapped object, so they reflect any later change to it. Set writes the file settings back
 * and commits them. ElectricalLocations starts as an empty list, and nothing in this class adds to
 * it.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using ElectricalLocation = Fentavex.TypicalManager.Api.Electrical.ElectricalLocation;

namespace Fentavex.TypicalManager.Api.ApplicationService;

public class ApiProject
{
    #region Fields

    private readonly BusinessLayer.BusinessObjects.Project fProject;
    
    #endregion
    
    #region Properties
    
    public List<ElectricalLocation> ElectricalLocations { get; } = new();
    
    #endregion

    internal ApiProject(BusinessLayer.BusinessObjects.Project project)
    {
        fProject = project;
    }

    #region Properties
    
    public string Name => fProject.Name;
    public string ProjectNumber => fProject.ProjectId;
    public string ProjectFile => fProject.AutoCadProjectFile;
    public string TemplateFile => fProject.AutoCadTemplateFile;
    /// <summary>
    /// Stored on the company standard, not on the project, so all projects of that standard share
    /// one value.
    /// </summary>
    public string TypicalDirectory => fProject.CompanyStandard.AutoCADTypicalDirectory;

    #endregion
    
    public void Set(IApiBusinessService apiService, string projectFile, string templateFile, string typicalDirectory)
    {
        fProject.AutoCadProjectFile = projectFile;
        fProject.AutoCadTemplateFile = templateFile;
        // This change to the shared company standard applies to every project that uses the
        // standard.
        fProject.CompanyStandard.AutoCADTypicalDirectory = typicalDirectory;
        // Commits every pending change in the data service, not only these three values.
        apiService.DataService.CommitAll();
    }
    
    internal BusinessLayer.BusinessObjects.Project GetTypicalManagerProject()
    {
        return fProject;
    }
    
    public void Reload()
    {
        // Does nothing when no project is wrapped.
        fProject?.Reload();
    }
}
