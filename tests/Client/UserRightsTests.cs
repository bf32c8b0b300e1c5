/*
 * Saves two permissions on a profile through the profile service, copies the profile and logs in a
 * user who holds the copy. It checks that the current-user context grants exactly the saved
 * rights, and that the copy's stored permissions parse back to the same list in the same order.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class UserRightsTests
    {
        [Fact]
        public void TheRightsSavedOnAProfileAreItsUsersAtLoginAndACopyOfTheProfileCarriesThem()
        {
            // The report kernel must be started before the user context is resolved from the
            // service locator.
            Reports.ReportKernel.Start();
            var context = ServiceLocator.Resolve<ICurrentUserContext>();
            using (var uow = Reports.ReportKernel.NewStore())
            {
                var saved = new[] { UserPermission.DefineApplicationConfig, UserPermission.LogInToTypicalManager };
                var profile = new UserProfile(uow) { Name = "Engineers", UserPermissions = new UserProfileService().GetRights(saved) };
                var copy = (UserProfile)profile.Copy();
                try
                {
                    // The user gets the copy and not the profile itself, so the rights are read
                    // only through what Copy carried over.
                    context.SetLoggedInUserFresh(new User(uow) { UserName = "u1", UserProfile = copy });
                    Assert.True(saved.All(context.HasUserPermission));
                    // A right that was not saved is refused.
                    Assert.False(context.HasUserPermission(UserPermission.DefineUserProfiles));
                    Assert.True(saved.SequenceEqual(new DataAccessRightsService().ParseUsers(copy.UserPermissions)));
                }
                finally
                {
                    // The users are reset in finally, so a logged-in user cannot reach later tests
                    // that share the context.
                    context.ResetUsers();
                }
            }
        }
    }
}
