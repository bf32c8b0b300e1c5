/*
 * Checks how MenuItemTag turns a ribbon permission into the permission it requires and the menu
 * item it stands for, and when a tag counts as restricted. It also checks how CurrentUserContext,
 * used as IUserService, turns a stored permission string into the permissions it grants and names
 * the area of a permission.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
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
            // A tag built with a real permission is restricted.
            Assert.True(tag.HasRestriction);
            // The next three Assert.Equal calls compare different enum names with one value, so
            // they pass only if Project, ProjectData and Project_Projects share a single
            // underlying value.
            Assert.Equal(UserPermission.Project, tag.RequiredPermission);
            Assert.Equal(UserPermission.ProjectData, tag.RequiredPermission);
            Assert.Equal(UserPermission.Project_Projects, tag.RequiredPermission);
            // The tag made for ProjectMaintenance reports ProjectProjects as its menu item.
            Assert.Equal(MenuItemType.ProjectProjects, tag.MenuItem);

            // The language item: ribbon, executor and rights tree meet on Library_General_Language.
            var language = new MenuItemTag(MenuItemType.LibraryLanguageMaintenance, MenuGroupItemType.Library, UserPermission.LibraryLanguageMaintenance);
            // As with the project tag, two enum names are compared against one required
            // permission, so they must share one value.
            Assert.Equal(UserPermission.Library_Maintenance_Languages, language.RequiredPermission);
            Assert.Equal(UserPermission.Language, language.RequiredPermission);
            Assert.Equal(MenuItemType.language, language.MenuItem);

            // System › License configuration opens the licence information (MainForm checks CanViewUtilsLicense).
            Assert.Equal(UserPermission.CanViewUtilsLicense, new MenuItemTag(MenuItemType.SystemLicenseConfigurationMaintenance, MenuGroupItemType.System, UserPermission.SystemLicenseConfigurationView).RequiredPermission);
        }

        [Fact]
        public void OnlyUnknownMeansNoPermissionNeeded()
        {
            // Both NoPermission and Nichts give a tag with no restriction.
            Assert.False(new MenuItemTag(MenuItemType.SupportHelp, MenuGroupItemType.Support, MenuItemTag.NoPermission).HasRestriction);
            Assert.False(new MenuItemTag(MenuItemType.SupportHelp, MenuGroupItemType.Support, UserPermission.Nichts).HasRestriction);
            Assert.True(new MenuItemTag(MenuItemType.CompanyStandardCreate, MenuGroupItemType.CompanyStandard, UserPermission.Manager_CompanyStandard_AdjustCompanyStandard).HasRestriction);
        }

        // The business module binds IUserService to CurrentUserContext; its data chain is not in the build yet.
        private readonly IUserService fUsers = new CurrentUserContext();

        [Fact]
        public void AMenuItemIsOpenForTheProfilesPermissionsAndForItemsThatNeedNone()
        {
            // The menu's tool tips read the profile's stored permissions through the user service.
            var granted = fUsers.SetPermissionsForAnonymUser("Project_Projects; Library_Maintenance_Languages");

            // The stored names come back under the names the ribbon tags use, ProjectView and
            // LibraryLanguageMaintenance.
            Assert.Contains(UserPermission.ProjectView, granted);
            Assert.Contains(UserPermission.LibraryLanguageMaintenance, granted);
            Assert.DoesNotContain(UserPermission.Manager_CompanyStandard_AdjustCompanyStandard, granted);
            // NoPermission is always among the grants, so menu items that need no permission stay
            // open.
            Assert.Contains(MenuItemTag.NoPermission, granted);
            // A null permission string grants only NoPermission.
            Assert.Equal(new[] { MenuItemTag.NoPermission }, fUsers.SetPermissionsForAnonymUser(null).ToArray());
        }

        [Fact]
        public void TheMissingPermissionMessageNamesTheAreaWhicheverNameThePermissionHas()
            => Assert.Equal("Library", fUsers.GetModuleByUserPermission(UserPermission.Library_PluginModule_Article));
    }
}
