/*
 * Drives an import: it owns a progress controller and a company-standard repository, and defines
 * the predicate types used to select containers and validate row batches.
 */
namespace Fentavex.TypicalManager.Services;

using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;

public class ImportController : IDataTableWriter
{
    private readonly ICompanyStandardRepository companyStandardRepository;

    private IImportSession importSession;

    private ProjectImportBase projectImport;

    public ImportController()
    {
        this.progressController = new ProgressController();
        // The repository is resolved once, in the constructor, so ICompanyStandardRepository must
        // be registered with ServiceLocator before an ImportController is created.
        this.companyStandardRepository = ServiceLocator.Resolve<ICompanyStandardRepository>();
    }

    private readonly ProgressController progressController;

    /// <summary>
    /// Exposes the same controller created in the constructor, typed as the GUI progress interface.
    /// </summary>
    public Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support.IGuiProgressController ProgressController2 => progressController;

    public delegate bool ContainerPredicate(ImportContainer container);

    /// <summary>
    /// Judges a whole list of project-structure rows in one call, not row by row.
    /// </summary>
    public delegate bool ImportRowValidator(System.Collections.Generic.List<ImportRowProjectStructure> importRows);
}
