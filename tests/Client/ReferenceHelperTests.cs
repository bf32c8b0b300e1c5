/*
 * Checks how ReferenceHelper maps an entity type to the permission of its screen, and its display
 * name.
 */
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ReferenceHelperTests
    {
        [Fact]
        public void AReferenceKindOpensTheScreenOfItsPermissionAndAnUnmappedKindFallsBack()
        {
            Assert.Equal(UserPermission.Project_Documents_Document, ReferenceHelper.GetUserPermissionFromType(EntityType.Document));
            Assert.Equal(UserPermission.Library_PluginModule_Electrical_Typical, ReferenceHelper.GetUserPermissionFromType(EntityType.TypicalElectrical));
            // An entity type with no mapping falls back to Nichts.
            Assert.Equal(UserPermission.Nichts, ReferenceHelper.GetUserPermissionFromType(EntityType.TypicalVariable));
            // The display name of an unmapped type is its enum name.
            Assert.Equal("TypicalVariable", ReferenceHelper.BuildDisplayName(EntityType.TypicalVariable));
        }
    }
}
