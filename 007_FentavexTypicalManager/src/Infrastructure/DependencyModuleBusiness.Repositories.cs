using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        // The repositories whose implementations wait in the services' files not yet built.
        partial void LoadRepositories()
        {
            LoadArticleRepository();
            Bind<IAttributeRepository>().To<AttributeRepository>();
            Bind<IAttributeGroupRepository>().To<AttributeGroupRepository>();
            Bind<IAttributeLookUpItemListRepository>().To<AttributeLookUpItemListRepository>();
            Bind<ICompanyStandardRepository>().To<CompanyStandardProvider>();
        }

        // Bound in DependencyModuleBusiness.Articles.cs once its exporter is built.
        partial void LoadArticleRepository();
    }
}
