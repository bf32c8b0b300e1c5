/*
 * Checks the lists AttributeDefinitionDataSourceHelper offers for count and take-over attributes.
 * For each kind of count, one test compares the scope list's keys in order and the value list's
 * size. The other builds the type DTO of a new take-over station product and finds its take-over
 * value in the list for its take-over type. It then converts that entry's key back to the enum
 * through the DTO helper.
 */
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    using System.Linq;
    using Fentavex.TypicalManager.Client.Helpers.AttributeDefinition;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Utils.Enums;

    public class AttributeDefinitionDataSourceHelperTests
    {
        [Fact]
        public void ACountAttributeOffersTheScopesAndValuesOfItsKindOfCount()
        {
            // The attribute service comes from a Lazy whose factory returns null, so nothing here
            // gives the helper a working service.
            Fentavex.TypicalManager.Client.Interfaces.IAttributeDefinitionDataSourceHelper helper =
                new AttributeDefinitionDataSourceHelper(new System.Lazy<Fentavex.TypicalManager.IAttributeService>(() => null));
            // Turns a kind's scope list into its keys in list order; because Assert.Equal compares
            // sequences element by element, the expected scopes must match in both content and
            // order.
            int[] Scopes(AttributeCountMainType type) => helper.CreateCountScopeTypeDataSource(type).Select(x => x.Key).ToArray();

            // Cast<int> makes the expected enum values comparable with the int keys; for
            // IOPosition the list is Project, Panel, Station, Unit and nothing more.
            Assert.Equal(new[] { AttributeCountScope.Project, AttributeCountScope.Panel, AttributeCountScope.Station, AttributeCountScope.Unit }.Cast<int>(), Scopes(AttributeCountMainType.IOPosition));
            Assert.Equal(new[] { AttributeCountScope.Total, AttributeCountScope.Level, AttributeCountScope.Children, AttributeCountScope.AllChildren }.Cast<int>(), Scopes(AttributeCountMainType.ProjectStructure));
            // Only the first ModuleIo scope is pinned: it must be SingleProduct, whatever follows
            // it.
            Assert.Equal((int)AttributeCountScope.SingleProduct, Scopes(AttributeCountMainType.ModuleIo)[0]);
            // Value lists are checked by size only: 10 entries for a hardware-structure count, 7
            // for an I/O position count.
            Assert.Equal(10, helper.CreateCountValueTypeDataSource(AttributeCountMainType.IOHardwareStructure).Count);
            Assert.Equal(7, helper.CreateCountValueTypeDataSource(AttributeCountMainType.IOPosition).Count);
        }

        [Fact]
        public void AStoredStationProductTakeOverIsReadBackAsItsEntryOfTheIoValueList()
        {
            Fentavex.TypicalManager.Client.Interfaces.IAttributeDefinitionDataSourceHelper helper =
                new AttributeDefinitionDataSourceHelper(new System.Lazy<Fentavex.TypicalManager.IAttributeService>(() => null));
            Fentavex.TypicalManager.Client.Interfaces.IAttributeDefinitionTypeDtoHelper dtoHelper = new AttributeDefinitionTypeDtoHelper();
            using (var uow = new DevExpress.Xpo.UnitOfWork(DevExpress.Xpo.XpoDefault.GetDataLayer(DevExpress.Xpo.DB.MSSqlConnectionProvider.GetConnectionString("(local)", "P9" + System.Guid.NewGuid()), DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema)))
            {
                var subtype = dtoHelper.GetAttributeTypeDto(new Fentavex.TypicalManager.BusinessLayer.BusinessObjects.AttributeTakeOverStationProduct(uow)).SubtypeDto;
                // Single throws unless exactly one entry has the stored value's key, so a missing
                // or doubled entry also fails here.
                var entry = helper.CreateTakeOverValueEnumDataSource(subtype.TakeOverType).Single(x => x.Key == (int)subtype.TakeOverValue);
                // Round trip: the list key, read back against the take-over type, must give the
                // enum value the entry was found by.
                Assert.Equal(subtype.TakeOverValue, dtoHelper.GetTakeOverEnum(subtype.TakeOverType, entry.Key));
            }
        }
    }
}
