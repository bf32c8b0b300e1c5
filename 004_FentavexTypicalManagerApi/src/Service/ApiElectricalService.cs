/*
 * Exposes a project's AutoCAD electrical data through the API, and refuses to construct without
 * the Electrical module license. GetElectricalSettings selects the project and opens a unit of
 * work. It then has the AutoCAD generator build a DataSet for the whole project or for a
 * selection, and walks each table row by row: page delimiter rows become ElectricalPage objects,
 * and the rows that follow become ElectricalTypical entries with their variables and page
 * descriptions. GetElectricalLocations separately builds the tree of AutoCAD locations and their
 * pages from the project's stored locations, recursing through sub-locations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using ElectricalLocation = Fentavex.TypicalManager.Api.Electrical.ElectricalLocation;
using Project = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Generators;
using Fentavex.TypicalManager.BusinessLayer.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Api.Service;

public class ApiElectricalService : ApiBusinessServiceBase
{
    /// <summary>
    /// Column names and markers of the generated AutoCAD tables. Every lookup by name below depends
    /// on these matching the generator's output.
    /// </summary>
    private const string STR_Typical_AutoCAD = "TYPICAL";
    private const string STR_X = "X";
    private const string STR_Y = "Y";
    private const string GUID = "GUID";
    private const string VARIABLES = "VARIABLES";
    private const string STR_Func_Assignment = "Functional assignment";
    private const string STR_Higher_Lvl_Function = "Higher-level function";
    private const string STR_Installation_Site = "Installation site";
    private const string STR_Mounting_Location = "Mounting location";
    private const string STR_HigherLevelFunctionNumber = "Higher-level function number";
    private const string STR_DocumentType = "Document type";
    private const string STR_PageName = "Page name";

    /// <summary>
    /// A row whose TYPICAL column holds this value starts a new page, and the row after it carries
    /// that page's level names.
    /// </summary>
    private const string STR_Page_Typicals_Delimiter_AutoCAD = "*PAGE*";

    private IProjectService ProjectService { get; }

    public ApiElectricalService()
    {
        ProjectService = ServiceLocator.Resolve<IProjectService>();

        // Runs on every construction. Creating the service, including from the tree visitor,
        // therefore throws a FunctionalException when the Electrical module permission is missing.
        ValidateLicensePermission();
    }

    private void ValidateLicensePermission()
    {
        var userPermissionService = ServiceLocator.Resolve<IUserPermissionService>();
        if (!userPermissionService.HasModulePermission(ModulePermission.Electrical))
            throw new FunctionalException(Messages.Get("License_FeatureNotAvailable", Enum.GetName(typeof(ModulePermission), ModulePermission.Electrical)));
    }

    /// <summary>
    /// The project is selected before the unit of work is opened, so GetActiveProjectInSession
    /// returns that project loaded in the new session, and the generator reads it from there.
    /// </summary>
    public ElectricalSettings GetElectricalSettings(ApiProject project)
    {
        var tmProject = project.GetTypicalManagerProject();

        ProjectService.SetSelectedProject(tmProject);

        try
        {
            using var uow = DataService.CreateUnitOfWork();
            var tmProjUow = ProjectService.GetActiveProjectInSession(uow) as Project;
            var autocad = ServiceLocator.Resolve<IElectricalGeneratorAutoCad>();
            var autoCadDataSet = autocad.GenerateAutoCadElectricalDataSet(tmProjUow);
            return  GetElectricalSettings(tmProjUow, autoCadDataSet);
        }
        finally
        {
            // Runs whether generation succeeds or throws, and sets the selected project to
            // tmProject again.
            ProjectService.SetSelectedProject(tmProject);   
        }
    }

    /// <summary>
    /// Combines the project-level file and directory settings with the pages of every table in the
    /// DataSet. Pages from all tables are appended to one result in table order.
    /// </summary>
    private ElectricalSettings GetElectricalSettings(Project project, DataSet autoCadDataSet)
    {
        var result = GetElectricalSettingsFromProject(project);
        foreach (DataTable table in autoCadDataSet.Tables)
        {
            var pages = GetElectricalPagesFromDataTable(table, project);
            result.AddElectricalPages(pages);
        }

        return result;
    }

    public ElectricalSettings GetElectricalSettings(ApiProject project, List<object> selection)
    {
        var entities = new List<FentavexBase>();
        // A page contributes its template module and a location contributes its stored location;
        // any other item in the selection is skipped.
        foreach (var item in selection)
        {
            var page = item as ElectricalPage;
            if (page != null)
            {
                entities.Add(page.TmTemplateElectrical);
                continue;
            }

            var location = item as ElectricalLocation;
            if (location != null)
            {
                entities.Add(location.TmElectricalLocation);
            }
        }

        var tmProject = project.GetTypicalManagerProject();
        
        ProjectService.SetSelectedProject(tmProject);

        try
        {
            using var uow = DataService.CreateUnitOfWork();
            var tmProjUow = ProjectService.GetActiveProjectInSession(uow) as Project;
            var uowEntities = new List<IEntityBase>(entities.Count);
            // Each entity is fetched again by class and key inside the new unit of work, so the
            // generator receives objects from the same session as tmProjUow.
            uowEntities.AddRange(entities.Select(x => uow.GetObjectByKey(x.ClassInfo, x.EntityKey) as IFentavexBase));

            var autocad = ServiceLocator.Resolve<IElectricalGeneratorAutoCad>();
            var autoCadDataSet = autocad.GenerateAutoCadElectricalDataSetSelection(uowEntities, tmProjUow);
            return GetElectricalSettings(tmProjUow, autoCadDataSet);
        }
        finally
        {
            ProjectService.SetSelectedProject(tmProject);
        }
    }

    /// <summary>
    /// Reads only project-level values. TypicalDirectory is read through the project's company
    /// standard, so that reference must be set.
    /// </summary>
    private ElectricalSettings GetElectricalSettingsFromProject(Project project)
    {
        return new ElectricalSettings()
               {
                   ProjectFile = project.AutoCadProjectFile,
                   AutocadTemplateFile = project.AutoCadTemplateFile,
                   TypicalDirectory = project.CompanyStandard.AutoCADTypicalDirectory
               };
    }

    /// <summary>
    /// Scans rows in order while keeping one current page. Rows before the first delimiter are
    /// dropped, because currentPage is still null and both page helpers return early. For rows D,
    /// P, T1, T2, where D is the delimiter, the result is one page named from P holding typicals
    /// from P, T1 and T2. This is because the row after a delimiter is read as page data and then
    /// also added as a typical.
    /// </summary>
    private List<ElectricalPage> GetElectricalPagesFromDataTable(DataTable table, Project project)
    {
        var result = new List<ElectricalPage>();
        if (table == null || table.Rows.Count == 0)
            return result;

        var currentPage = default(ElectricalPage);
        var autocadTypical = table.Columns[STR_Typical_AutoCAD];
        // Variable columns are located once per table and reused for every typical row.
        var variableColumnIndexes = GetVariableColumnIndexes(table);    
        for (int i = 0; i < table.Rows.Count; i++)
        {
            var row = table.Rows[i];
            if (row[autocadTypical].ToString() == STR_Page_Typicals_Delimiter_AutoCAD)
            {
                currentPage = null;
                // The delimiter row's GUID selects the stored electrical template. If the GUID
                // doesn't parse, or it resolves to a module of another type, an empty page is used
                // instead, so each delimiter still yields a page.
                if (Guid.TryParse(row[GUID].ToString(), out Guid guid))
                {
                    if (ModuleSuiteService.GetModuleByGlobalId(guid, project.Session) is TemplateElectrical electrical)
                    {
                        currentPage = new ElectricalPage(electrical);
                    }
                }
                
                currentPage ??= new ElectricalPage();
                
                result.Add(currentPage);
            
                // Advancing the loop index here means the page-data row is not visited again in a
                // later iteration.
                row = table.Rows[++i];
                AddPageDataToElectricalPage(currentPage, row);
            }
            
            AddTypicalToPage(currentPage, row, variableColumnIndexes);
            // Runs after every typical row but always reads the page's first typical, so repeated
            // calls produce the same descriptions as the first.
            AddDescriptionsToPage(currentPage, project);
        }

        return result;
    }

    /// <summary>
    /// Copies the page's level names and page name from fixed columns. If one of these columns is
    /// missing, the DataRow indexer throws.
    /// </summary>
    private void AddPageDataToElectricalPage(ElectricalPage currentPage, DataRow currentRow)
    {
        currentPage.LevelName1 = currentRow[STR_Func_Assignment].ToString();
        currentPage.LevelName2 = currentRow[STR_Higher_Lvl_Function].ToString();
        currentPage.LevelName3 = currentRow[STR_Installation_Site].ToString();
        currentPage.LevelName4 = currentRow[STR_Mounting_Location].ToString();
        currentPage.LevelName5 = currentRow[STR_HigherLevelFunctionNumber].ToString();
        currentPage.LevelName6 = currentRow[STR_DocumentType].ToString();
        currentPage.Name = currentRow[STR_PageName].ToString();
    }

    /// <summary>
    /// Description, section and code fields come from the first typical's variable values, looked
    /// up by the variable names configured on the project.
    /// </summary>
    private void AddDescriptionsToPage(ElectricalPage currentPage, Project project)
    {
        if (currentPage == null || project == null)
            return;
        
        var templateTypical = currentPage.ElectricalTypicals.FirstOrDefault();
        if (templateTypical == null) return;

        currentPage.Description1 = GetPageVariable(templateTypical, project.AutoCadDescription1);
        currentPage.Description2 = GetPageVariable(templateTypical, project.AutoCadDescription2);
        currentPage.Description3 = GetPageVariable(templateTypical, project.AutoCadDescription3);
        currentPage.Section = GetPageVariable(templateTypical, project.AutoCadSection);
        currentPage.SubSection = GetPageVariable(templateTypical, project.AutoCadSubSection);
        currentPage.InstallationCode = GetPageVariable(templateTypical, project.AutoCadInstallationCode);
        currentPage.LocationCode = GetPageVariable(templateTypical, project.AutoCadLocationCode);
        currentPage.ProjectCode = GetPageVariable(templateTypical, project.AutoCadProjectCode);
    }

    /// <summary>
    /// A null or empty name gives an empty string. A name the typical has no value for is returned
    /// unchanged, so a configured &lt;%AREA&gt; with no such variable shows as &lt;%AREA&gt;.
    /// Otherwise the typical's value is returned.
    /// </summary>
    private string GetPageVariable(ElectricalTypical templateTypical, string variable)
    {
        if (variable.IsNullOrEmpty())
            return string.Empty;

        if (!templateTypical.VariableValues.ContainsKey(variable))
            return variable;
        
        return templateTypical.VariableValues[variable];
    }

    private void AddTypicalToPage(ElectricalPage currentPage, DataRow currentRow, Dictionary<string, int> variableColumnIndexes)
    {
        if (currentPage == null)
            return;

        var electricalTypical = new ElectricalTypical();
        
        // The typical is attached to the page before its fields are filled.
        currentPage.AddElectricalTypical(electricalTypical);
        electricalTypical.Name = currentRow[STR_Typical_AutoCAD].ToString();
        electricalTypical.XValue = ObjectToDouble(currentRow[STR_X]);
        electricalTypical.YValue = ObjectToDouble(currentRow[STR_Y]);
        
        if (Guid.TryParse(currentRow[GUID].ToString(), out Guid guid))
            electricalTypical.Guid = guid;
        
        // The VARIABLES cell lists the variables that apply to this typical. A variable column is
        // copied only when its caption occurs as a substring of that text, so a row with an empty
        // or DBNull VARIABLES cell gets no variables.
        var availableVariables = currentRow[VARIABLES].ToString();
        foreach (var columnIndex in variableColumnIndexes)
        {
            var value = currentRow[columnIndex.Value].ToString();
            if (availableVariables.Contains(columnIndex.Key))
            {
                electricalTypical.VariableValues.Add(columnIndex.Key, value);   
            }
        }
    }

    /// <summary>
    /// Null, DBNull, and text that double.TryParse rejects under the current culture all give -1
    /// instead of throwing.
    /// </summary>
    private double ObjectToDouble(object value)
    {
        if (value == null || !double.TryParse(value.ToString(), out double result))
            return -1;

        return result;
    }

    /// <summary>
    /// Maps each column whose caption starts with &lt;% and ends with &gt; to its index, with
    /// captions as keys. Two columns with the same caption make Add throw.
    /// </summary>
    private Dictionary<string, int> GetVariableColumnIndexes(DataTable table)
    {
        var columnIndexes = new Dictionary<string, int>();
        foreach (DataColumn column in table.Columns)
        {
            if (column.Caption.StartsWith("<%") && column.Caption.EndsWith(">"))
            {
                columnIndexes.Add(column.Caption, table.Columns.IndexOf(column));
            }
        }

        return columnIndexes;
    }

    /// <summary>
    /// The data source is a TreeViewCollection over the project. The column keys are the same field
    /// names that the electrical visitors' GetCellValue handles.
    /// </summary>
    public ElectricalLocationTree GetElectricalLocationTree(ApiProject project)
    {
        return new ElectricalLocationTree(new TreeViewCollection(project));
    }

    /// <summary>
    /// Rebuilds the project's location list from scratch: the list is cleared, the stored locations
    /// are reloaded, and only AutoCAD locations without a top location become roots. Each root gets
    /// its pages first and then its sub-locations, recursively. The returned list is the project's
    /// own ElectricalLocations collection, not a copy.
    /// </summary>
    internal List<ElectricalLocation> GetElectricalLocations(ApiProject project)
    {
        project.ElectricalLocations.Clear();

        project.GetTypicalManagerProject().ElectricalLocations.Reload();
        foreach (var location in project.GetTypicalManagerProject().ElectricalLocations.Where(x => x.PluginModuleSetting.Name == "AutoCAD" && x.TopLocation == null))
        {
            var electricalLocation = new ElectricalLocation(location);
            GetElectricalLocationPages(electricalLocation);
            GetElectricalLocations(electricalLocation);
            
            project.ElectricalLocations.Add(electricalLocation);
        }

        return project.ElectricalLocations;
    }
    
    private void GetElectricalLocations(ElectricalLocation electricalLocation)
    {
        // Sub-locations are reloaded before they are read. The recursion follows them to any
        // depth, and each level gets its pages before its children.
        electricalLocation.TmElectricalLocation.SubLocations.Reload();
        foreach (var location in electricalLocation.TmElectricalLocation.SubLocations)
        {
            var newElectricalLocation = new ElectricalLocation(location);
            GetElectricalLocationPages(newElectricalLocation);
            GetElectricalLocations(newElectricalLocation);
            
            electricalLocation.AddSubElectricalLocation(newElectricalLocation);
        }
    }
    
    private void GetElectricalLocationPages(ElectricalLocation electricalLocation)
    {
        // The templates are reloaded first, and each stored template module of the location
        // becomes one page.
        electricalLocation.TmElectricalLocation.TemplateElectricals.Reload();
        foreach (var templateElectrical in electricalLocation.TmElectricalLocation.TemplateElectricals)
        {
            electricalLocation.AddElectricalPage(new ElectricalPage(templateElectrical));
        }
    }

    /// <summary>
    /// Pairs the tree's data source with a map from field name to localized column header.
    /// </summary>
    public class ElectricalLocationTree
    {
        internal ElectricalLocationTree(TreeViewCollection collection)
        {
            DataSource = collection;
            Columns = GetTreeColumns();
        }

        public object DataSource { get; }

        public Dictionary<string, string> Columns { get; }

        private Dictionary<string, string> GetTreeColumns()
        {
            return new Dictionary<string, string>()
                   {
                       { "Name", Messages.Get("Gridheader_Name") },
                       { "Description", Messages.Get("Gridheader_Description") },
                       { "SequenceNumber", Messages.Get("Gridheader_SequenceNumber") }
                   };
        }
    }
}
