using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class MenuItemTagTests
    {
        [Fact]
        public void TheRibbonTagCarriesThePermissionThatTheExecutorSwitchesOnAndTheRightsStore()
        {
            // MenuManager tags "Projects" with ProjectView; ProjectMenuItemExecutor handles Project; AccessRightsUC stores ProjectData.
            var tag = new MenuItemTag(MenuItemType.ProjectMaintenance, MenuGroupItemType.Project, UserPermission.ProjectView);
            Assert.True(tag.HasRestriction);
            Assert.Equal(UserPermission.Project, tag.RequiredPermission);
            Assert.Equal(UserPermission.ProjectData, tag.RequiredPermission);
            Assert.Equal(UserPermission.Project_Projects, tag.RequiredPermission);
            Assert.Equal(MenuItemType.ProjectProjects, tag.MenuItem);

            // The language item: ribbon, executor and rights tree meet on Library_General_Language.
            var language = new MenuItemTag(MenuItemType.LibraryLanguageMaintenance, MenuGroupItemType.Library, UserPermission.LibraryLanguageMaintenance);
            Assert.Equal(UserPermission.Library_Maintenance_Languages, language.RequiredPermission);
            Assert.Equal(UserPermission.Language, language.RequiredPermission);
            Assert.Equal(MenuItemType.language, language.MenuItem);

            // System › License configuration opens the licence information (MainForm checks CanViewUtilsLicense).
            Assert.Equal(UserPermission.CanViewUtilsLicense, new MenuItemTag(MenuItemType.SystemLicenseConfigurationMaintenance, MenuGroupItemType.System, UserPermission.SystemLicenseConfigurationView).RequiredPermission);
        }

        [Fact]
        public void OnlyUnknownMeansNoPermissionNeeded()
        {
            Assert.False(new MenuItemTag(MenuItemType.SupportHelp, MenuGroupItemType.Support, MenuItemTag.NoPermission).HasRestriction);
            Assert.False(new MenuItemTag(MenuItemType.SupportHelp, MenuGroupItemType.Support, UserPermission.Nichts).HasRestriction);
            Assert.True(new MenuItemTag(MenuItemType.CompanyStandardCreate, MenuGroupItemType.CompanyStandard, UserPermission.Manager_CompanyStandard_AdjustCompanyStandard).HasRestriction);
        }
    }
}
