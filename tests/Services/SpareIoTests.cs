/*
 * Checks the project spare I/O service. A spare configured for the DI type is offered for a panel,
 * and only the product's DI module I/O serves it, not the DO one. Once the spare is bound to that
 * module I/O, every panel receives one spare module I/O of the same type.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The I/O position screen's spare I/O through the service as the kernel binds it.
    /// </summary>
    public class SpareIoTests
    {
        [Fact]
        public void ASpareIsServedByAModuleIoOfItsTypeAndPlacedOnEachPanelAsSpareIo()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var digitalIn = new IoType(uow) { Name = "DI" };
            var utility = new Product(uow) { Id = "SPARE-DI" };
            var input = new ModuleIo(uow) { IoType = digitalIn };
            utility.ModuleIos.Add(input);
            utility.ModuleIos.Add(new ModuleIo(uow) { IoType = new IoType(uow) { Name = "DO" } });
            var project = new Project(uow) { Name = "Spares", ProjectId = "SP-1" };
            var spare = new ProjectSpareIo(uow);
            project.ProjectSpareIos.Add(spare);
            spare.ProjectSpareIoConfigurations.Add(new ProjectSpareIoConfiguration(uow) { IoType = digitalIn });
            var panels = new List<Panel> { new Panel(uow), new Panel(uow) };
            uow.CommitChanges();
            ((ProjectService2)ServiceLocator.Resolve<IProjectService>()).Services.DataContext.SetProject(project);
            var service = ServiceLocator.Resolve<IProjectSpareIoService>();

            Assert.Equal(new IProjectSpareIo[] { spare }, service.GetSpareIos(panels[0]));
            Assert.Equal(new IModuleIo[] { input }, service.GetModuleIosForSpare(spare));
            spare.ModuleIo = input;
            service.AssignSparesToPanels(new[] { spare }, panels);

            Assert.All(panels, p => Assert.True(p.ModuleIos.Single().IsSpare && p.ModuleIos.Single().IoType == digitalIn));
            // Assigning spares to the panels leaves the product's own module I/O count at two.
            Assert.Equal(2, utility.ModuleIos.Count);
        }
    }
}
