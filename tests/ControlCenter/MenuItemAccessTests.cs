/*
 * Tests check which control-center menu items a MenuItemAccess map enables: help items by default,
 * database and directory-sync items by the sysadmin flag given to the constructor, optimize by the
 * argument to KnownDbVersion, and single-user items only in the UserDetail map. A last test clicks
 * the message form's yes-to-all button and checks both of its results.
 */
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using System.Reflection;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.ControlCenter.Client.Forms;
using Xunit;

namespace TypicalManager.UnitTesting.ControlCenter
{
    public class MenuItemAccessTests
    {
        [Fact]
        public void HelpItemsAreAlwaysEnabled()
        {
            // Assert.Equal compares the two sequences element by element, so the order of
            // DefaultEnabled matters as well as its contents.
            Assert.Equal(new[] { MenuItemType.SupportAbout, MenuItemType.SupportHelp, MenuItemType.SupportInformation }, MenuItemAccess.DefaultEnabled);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DatabasesAndDirectorySyncFollowTheSysAdminFlag(bool isSysAdmin)
        {
            var access = new MenuItemAccess(isSysAdmin);
            Assert.Equal(isSysAdmin, access.UnknownDbVersion[MenuItemType.Databases]);
            Assert.Equal(isSysAdmin, access.KnownDbVersion(false)[MenuItemType.SyncAD]);
            Assert.Equal(isSysAdmin, access.UserDetail[MenuItemType.SyncAD]);
        }

        [Fact]
        public void UnknownVersionOffersOnlyDatabaseCommands()
        {
            // Even for a sysadmin the unknown-version map leaves out user and update commands
            // altogether rather than holding false for them, which is why ContainsKey is checked
            // instead of the value.
            var map = new MenuItemAccess(true).UnknownDbVersion;
            Assert.False(map.ContainsKey(MenuItemType.AddUser));
            Assert.False(map.ContainsKey(MenuItemType.Databases_UpdateDatabases));
            Assert.True(map[MenuItemType.Databases_NewDatabase]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OptimizeFollowsTheConfigurationCheck(bool optimizeRequired)
        {
            Assert.Equal(optimizeRequired, new MenuItemAccess(true).KnownDbVersion(optimizeRequired)[MenuItemType.Databases_OptimizeDatabase]);
        }

        [Fact]
        public void SingleUserCommandsNeedAUserDetail()
        {
            var access = new MenuItemAccess(true);
            // EditUser is present but false in the known-version map and true in UserDetail, while
            // deleting a database is false in UserDetail.
            Assert.False(access.KnownDbVersion(false)[MenuItemType.EditUser]);
            Assert.True(access.UserDetail[MenuItemType.EditUser]);
            Assert.False(access.UserDetail[MenuItemType.Databases_DeleteDatabase]);
        }

        /// <summary>
        /// The message form's yes-to-all button closes it with Yes and tells the caller that it was yes to all.
        /// </summary>
        [Fact]
        public void YesToAllIsToldApartFromYes()
        {
            using (var form = new MessageForm(null, "Overwrite?", FormDialogErrorType.Question, FormDialogButton.YesYAllNoNAllCancel))
            {
                // The form is shown first so that its button is visible and can take the click.
                form.Show();
                ((Button)typeof(MessageForm).GetField("simpleButtonYesAll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                Assert.Equal((DialogResult.Yes, FormDialogSelection.YesAll), (form.DialogResult, form.MessageResult));
            }
        }
    }
}
