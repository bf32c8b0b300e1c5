using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProgressService : Interface.BusinessLayer.Service.ProductStructure.IProductCatalogService
    {
        public IGuiProgressController ProgressController => m_GuiController;

        /// <summary>
        /// The first company whose save validation fails, or null when all are valid.
        /// </summary>
        public ValidationStatusDto ValidateCompanies(List<ICompanyStandard> companies)
        {
            var message = companies.Select(c => c.GetValidationTextOnSave()).FirstOrDefault(m => !string.IsNullOrEmpty(m));
            return message == null ? null : new ValidationStatusDto(message);
        }

        public List<ILibraryProduct> FilterLibraryProducts(List<ILibraryProduct> products)
            => products.Where(p => !((DevExpress.Xpo.PersistentBase)p).IsDeleted).ToList();

        public void DeleteCompany(CompanyStandard company) => company.Delete();

        public void UpdateProducts(IList<ProjectProduct> products) => UpdateProducts(products, m_GuiController);

        /// <summary>
        /// Each product's place in its project's structure is refreshed; a cancelled controller stops the run.
        /// </summary>
        public void UpdateProducts(IList<ProjectProduct> products, IGuiProgressController progressController)
        {
            foreach (var product in products)
            {
                if ((progressController as ProgressController)?.IsCancelled == true)
                    return;
                product.Project?.ProjectStructure.NotifyChanged(product);
            }
        }

        public void RemoveProducts(IList<ProjectProduct> products)
        {
            foreach (var product in products.ToList())
                product.Delete();
        }

        void Interface.BusinessLayer.Service.ProductStructure.IProductCatalogService.RemoveProducts(IEnumerable<IProjectProduct> products)
            => RemoveProducts(products.Cast<ProjectProduct>().ToList());

        /// <summary>
        /// The project products stay in the structure with their tags; only the library product they hold (their
        /// instance product) is deleted.
        /// </summary>
        public void DeleteProductOfProjectProducts(IEnumerable<IProjectProduct> projectProducts)
        {
            foreach (ProjectProduct product in projectProducts.ToList())
            {
                var instance = product.InstanceProduct;
                product.InstanceProduct = null;
                instance?.Delete();
            }
        }

        /// <summary>
        /// Deletes the project, as its one caller (ProjectService2.Delete) asks: its products one by one while the
        /// controller is not cancelled, then the project itself.
        /// </summary>
        public void LinkProjectProducts(Project project, IGuiProgressController progressController)
        {
            foreach (var product in project.ProjectProducts.ToList())
            {
                if ((progressController as ProgressController)?.IsCancelled == true)
                    return;
                product.Delete();
            }
            project.Delete();
        }

        public ValidationResultDto ValidateProject(IProject project) => ValidationResultDto.Create(project.GetValidationTextOnSave());
    }
}
