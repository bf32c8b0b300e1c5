/*
 * Copies a project panel whose I/O station holds tagged hardware, on a new SQL Server database. It
 * checks that the copy joins the same project and takes the new name and description. The hardware
 * must be duplicated with its structure code, and the copy left untagged while the original keeps
 * its tag.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The project panel screen's "copy" names the copy anew and clears the tag ids of its hardware.
    /// </summary>
    public class PanelCopyTests
    {
        [Fact]
        public void CopyGoesIntoTheProjectWithNewNameAndUntaggedHardware()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            // The GUID in the database name together with AutoCreateOption.DatabaseAndSchema gives
            // each run a newly created database and schema on the local SQL Server instance.
            var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P4u" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
            var project = new Project(uow);
            var panel = new Panel(uow) { Name = "P1", Description = "D1" };
            project.Panels.Add(panel);
            var station = new IoStation(uow) { Panel = panel };
            var hardware = new HardwareProduct(uow) { IoModuleLibrary = station, StructureCode = "S1" };
            hardware.Tag = new Tag(uow, hardware) { Id = "T1" };

            var copy = panel.Copy("P2", "D2");

            Assert.Equal(new[] { panel, copy }, project.Panels);
            Assert.Equal(("P2", "D2"), (copy.Name, copy.Description));
            var copiedHardware = copy.IoStations.Single().HardwareProduct;
            Assert.NotSame(hardware, copiedHardware);
            Assert.Equal("S1", copiedHardware.StructureCode);
            Assert.Null(copiedHardware.Tag);
            Assert.Equal("T1", hardware.Tag.Id);
        }
    }
}
