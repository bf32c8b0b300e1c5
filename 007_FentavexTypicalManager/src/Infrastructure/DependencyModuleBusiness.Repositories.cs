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
            Bind<IAttributeRepository>().To<AttributeFilterMapper>();
            Bind<IAttributeGroupRepository>().To<AttributeSetBase>();
            Bind<IAttributeLookUpItemListRepository>().To<DataServiceAccessor>();
            Bind<ICompanyStandardRepository>().To<CompanyStandardProvider>();
            Bind<ILicenseService>().To<LicenseService>();
        }

        // Bound in DependencyModuleBusiness.Articles.cs once its exporter is built.
        partial void LoadArticleRepository();
    }
}
