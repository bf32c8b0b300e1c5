/*
 * Declares project product work: validating companies and projects, filtering library products,
 * deleting a company, and updating, removing and linking project products. Progress is reported
 * through a controller.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services;

public interface IProjectProductService
{
    IGuiProgressController ProgressController { get; }
    ValidationStatusDto ValidateCompanies(List<ICompanyStandard> companies);
    List<ILibraryProduct> FilterLibraryProducts(List<ILibraryProduct> products);
    void DeleteCompany(CompanyStandard company);
    void UpdateProducts(IList<ProjectProduct> products);
    /// <summary>
    /// This overload takes a progress controller explicitly, besides the one exposed by
    /// ProgressController.
    /// </summary>
    void UpdateProducts(IList<ProjectProduct> products, IGuiProgressController progressController);
    void RemoveProducts(IList<ProjectProduct> products);
    void LinkProjectProducts(Project project, IGuiProgressController progressController);
    ValidationResultDto ValidateProject(IProject project);
}
