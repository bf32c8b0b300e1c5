/*
 * Checks that LevelPosition counts how many TopLevel links lie above a level. Building has none
 * and is 0, Floor sits under Building and is 1, Room sits under Floor and is 2.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class DocumentLocationLevelTests
    {
        [Fact]
        public void ALevelSitsOneDeeperThanItsTopLevel()
        {
            // Creates a new database and schema on the local SQL Server, with a Guid in its name
            // so that runs never share one.
            var layer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P7" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);
            using (var uow = new UnitOfWork(layer))
            {
                var top = new LocationFormatLevelDocument(uow) { Name = "Building" };
                var sub = new LocationFormatLevelDocument(uow) { Name = "Floor", TopLevel = top };
                var room = new LocationFormatLevelDocument(uow) { Name = "Room", TopLevel = sub };
                Assert.Equal(new[] { 0, 1, 2 }, new[] { top.LevelPosition, sub.LevelPosition, room.LevelPosition });
            }
        }
    }
}
