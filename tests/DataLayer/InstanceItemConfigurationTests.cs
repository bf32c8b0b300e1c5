/*
 * Checks that an InstanceItemConfiguration collects calculation items and serves them back through
 * IDataReader in the column order used for bulk writing. Each row starts with the configuration's
 * own calculation id, followed by the item's fields. An unset module id reads as DB null.
 */
using System;
using System.Data;
using Fentavex.TypicalManager.DataLayer.Dtos;
using Fentavex.TypicalManager.Interface.DataLayer;
using Xunit;

namespace TypicalManager.UnitTesting.DataLayer
{
    public class InstanceItemConfigurationTests
    {
        [Fact]
        public void ItemsStreamAsRowsInTheBulkColumnOrderAndCanBeReadAgain()
        {
            var configuration = new InstanceItemConfiguration();
            IInstanceItemConfiguration items = configuration;
            var first = new ProjectConfigurationCalculationItemDto { InstanceProductId = Guid.NewGuid(), IsSelected = true };
            var second = new ProjectConfigurationCalculationItemDto { InstanceProductId = Guid.NewGuid(), ProductModuleId = Guid.NewGuid() };
            items.Add(first);
            items.Add(second);
            IDataReader reader = configuration;

            // RecordsAffected equals the number of items added, here 2.
            Assert.Equal(2, reader.RecordsAffected);
            Assert.Equal("ProjectConfigurationCalculationId", reader.GetName(0));
            // The columns run from 0 to 6, ending with IsConfigurationAttribute, so ordinal 7 is
            // out of range, as the last assertion shows.
            Assert.Equal(6, reader.GetOrdinal("IsConfigurationAttribute"));
            // The loop runs twice to show that the same two rows can be read again after Read has
            // returned false.
            for (int pass = 0; pass < 2; pass++)
            {
                Assert.True(reader.Read());
                Assert.Equal(configuration.ProjectConfigurationCalculationId, reader.GetValue(0));
                Assert.Equal(first.InstanceProductId, reader.GetValue(1));
                // The first item sets no ProductModuleId, so column 2 is DB null. Column 5 reads
                // true for this item, the only one with IsSelected set.
                Assert.True(reader.IsDBNull(2));
                Assert.True(reader.GetBoolean(5));
                Assert.True(reader.Read());
                Assert.Equal(configuration.ProjectConfigurationCalculationId, reader.GetValue(0));
                Assert.Equal(second.ProductModuleId, reader.GetValue(2));
                Assert.False(reader.Read());
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => reader.GetValue(7));
        }
    }
}
