using System;
using System.Linq;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class DocumentTypicalLibraryTests
    {
        [Fact]
        public void TheLibraryListsTemplatesAndModuleTypicalsApartAndOnlyEnabledOnesWhenAsked()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLaterXpo());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            ServiceLocator.Resolve<IXpoConnectorService>().SetConnectionString(MSSqlConnectionProvider.GetConnectionString("(local)", "Doc" + Guid.NewGuid()));
            ServiceLocator.Resolve<IDataLayerSession>().UpdateSchema(AutoCreateOption.DatabaseAndSchema);
            var uow = ServiceLocator.Resolve<IDataService>().UnitOfWork;
            new TypicalDocument(uow) { Name = "Cover", IsTemplate = true, Enabled = true };
            new TypicalDocument(uow) { Name = "Old cover", IsTemplate = true };
            new TypicalDocument(uow) { Name = "Datasheet", Enabled = true };
            uow.CommitChanges();
            var library = ServiceLocator.Resolve<IDataLastService>();

            Assert.Equal("Cover", library.GetTypicalTemplateDocument(true).Single().Name);
            Assert.Equal(new[] { "Cover", "Old cover" }, library.GetTypicalTemplateDocument(false).Select(t => t.Name).OrderBy(n => n));
            Assert.Equal("Datasheet", library.GetModuleTypicalsDocuments(true).Single().Name);
            Assert.Equal(3, library.GetTypicalDocuments(false).Count);
        }
    }
}
