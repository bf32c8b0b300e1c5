/*
 * Binds the repositories and pulls in the article bindings through another partial method.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        // The repositories the business services ask for.
        partial void LoadRepositories()
        {
            // Runs first, so the article bindings are registered before the attribute
            // repositories. Being partial, the call vanishes if it is never implemented.
            LoadArticleRepository();
            Bind<IAttributeRepository>().To<AttributeRepository>();
            Bind<IAttributeGroupRepository>().To<AttributeGroupRepository>();
            Bind<IAttributeLookUpItemListRepository>().To<AttributeLookUpItemListRepository>();
            Bind<ICompanyStandardRepository>().To<CompanyStandardProvider>();
        }

        // Bound in DependencyModuleBusiness.Articles.cs.
        partial void LoadArticleRepository();
    }
}
