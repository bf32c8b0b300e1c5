/*
 * Builds the user-profile screen: a grid of user profiles on the left and an access-rights panel
 * on the right. Both are editable only when the logged-in user holds the DefineUserProfiles
 * permission. Whenever the current profile changes through selection, add or copy, its permissions
 * are pushed to the access-rights controller through OnUserProfileChanged. Saves come back through
 * DoOnPermissionsSave, which writes the rights into fCurrentUserProfile and persists everything. A
 * grid button and a context-menu entry both launch the control-center executable beside the
 * running application.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class UserController : BaseController, IFormPresenter
    {
        #region Members
        /// <summary>
        /// Read once in the constructor, so BuildForm and ReloadData keep using the rights the user
        /// had when this controller was created.
        /// </summary>
        private readonly bool fHasDefineUserProfileRights;
        private readonly IUserRightsContextMenuExtender fUserRightsContextMenuExtender;
        /// <summary>
        /// Profile whose rights the access-rights panel shows; set by DoAddBase, DoCopy and
        /// DoOnChanged, and written to by DoOnPermissionsSave.
        /// </summary>
        private UserProfile fCurrentUserProfile;

        /// <summary>
        /// Subscribers receive the profile's permission string, not a permission list.
        /// </summary>
        internal delegate void UserProfileChanged(string permissions);
        internal event UserProfileChanged OnUserProfileChanged;
        #endregion
        #region Construction
        public UserController() : base(GuiView.EntryLevel)
        {
            fHasDefineUserProfileRights = BusinessServices.User.HasPermission(UserPermission.DefineUserProfiles);
            fUserRightsContextMenuExtender = ServiceLocator.Get<IUserRightsContextMenuExtender>();
        }
        #endregion
        #region Api methods
        public void BuildForm()
        {
            // Users without the define right get a read-only grid; the access-rights controller
            // below gets Read for the same reason.
            var systemUsersUC = new SystemUsersUC(fHasDefineUserProfileRights ? GuiView.Detail : GuiView.Read);

            SetDelegates(systemUsersUC);
            SetTags(systemUsersUC);

            var service = ServiceLocator.Get<IUserProfileService>();
            // All profiles are loaded; Name is the default sort, ascending.
            systemUsersUC.GridController.Configure(service.GetAll(), GetDisplayFields());

            var accessRightsController = new AccessRightsController(fHasDefineUserProfileRights ? GuiView.Update : GuiView.Read);
            var accessRightsUC = accessRightsController.GetAccessRightsUC();
            accessRightsUC.Caption = LanguageManager.GetString("Caption_AccessRightsDetail");
            SetTags(accessRightsUC, Position.Right);
            SetEvents(accessRightsController, systemUsersUC);

            systemUsersUC.SetActiveRow(null);
            systemUsersUC.MultiSelectMode = true;
            systemUsersUC.ShowExportExcelButton = false;

            // The extender adds context-menu entries to the grid, enabled according to the same
            // define right.
            AddManageUsersButton(systemUsersUC);

            DoViewChanged(systemUsersUC, accessRightsUC);

            systemUsersUC.GridView.OptionsBehavior.Editable = fHasDefineUserProfileRights;

            // Cell colour mirrors the Editable flag set just above, so read-only grids look
            // disabled.
            systemUsersUC.GridView.Columns.ForEach(column => column.AppearanceCell.BackColor = fHasDefineUserProfileRights ? GuiSupport.Appearance.ItemDefaultColor : GuiSupport.Appearance.ItemDisabledColor);

        }

        private static List<GridField> GetDisplayFields()
        {
            var gridFields = new List<GridField>
                             {
                                 new GridField(typeof(string), "Name", LanguageManager.GetString("Gridheader_UserProfile"), defaultSortOrder: ColumnSortOrder.Ascending),
                                 new GridField(typeof(bool), "Public", LanguageManager.GetString("Gridheader_Enable"))
                             };
            return gridFields;
        }
        #endregion

        #region Implementation Logic
        private void SetEvents(AccessRightsController accessRightsController, SystemUsersUC systemUsersUC)
        {
            // Links the two halves: profile changes feed the rights panel, and the panel's save
            // feeds back into DoOnPermissionsSave.
            OnUserProfileChanged += new UserProfileChanged(accessRightsController.DoOnPermissionChanged);
            accessRightsController.SaveAccessRightsPermissions += new AccessRightsController.AccessRightsPermissionsSave(DoOnPermissionsSave);
            systemUsersUC.OnStartUpTMCC += StartTmCc;
        }

        private void DoOnPermissionsSave(List<UserPermission> permissions)
        {
            // Configuration rights imply login rights; for example [DefineApplicationConfig]
            // becomes [DefineApplicationConfig, LogInToTypicalManager]. This mutates the caller's
            // list.
            if (permissions.Contains(UserPermission.DefineApplicationConfig) && !permissions.Contains(UserPermission.LogInToTypicalManager))
            {
                permissions.Add(UserPermission.LogInToTypicalManager);
            }
            var userProfileService = new UserProfileService();
            // The permission list is converted by GetRights into the profile's stored form before
            // DoSaveAll persists it.
            fCurrentUserProfile.UserPermissions = userProfileService.GetRights(permissions.ToArray());

            DoSaveAll();

            // The information dialog appears only when the edited profile is the logged-in user's
            // own.
            if (fCurrentUserProfile.Equals(TmClientApplication.LoggedInUser.UserProfile))
            {
                FormDialog.ShowInformationDialog(LanguageManager.GetString("UserProfile_Update"));
            }
        }

        private void StartTmCc(object sender, EventArgs e)
        {
            // The target path is the entry assembly's location with the executable file name
            // swapped.
            var tmCcPath = System.Reflection.Assembly.GetEntryAssembly()?.Location.Replace("TypicalManager.exe", "TypicalManager.ControlCenter.exe");
            var tmCcFullPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tmCcPath));
            var tptTerminationMode = new TptTerminationMode(false);
            // The previous cursor is kept so the finally block can restore it whether or not the
            // process starts.
            var oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The login parameter is encoded by TptTerminationMode and passed as the
                // command-line argument.
                Process.Start(tmCcFullPath, tptTerminationMode.MakeCodedString(TmClientApplication.LoginParameter));
            }
            catch (Exception loadException)
            {
                // A launch failure goes to the central exception handler instead of propagating to
                // the UI event.
                TmExceptionHandler.ManageException(loadException);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void AddManageUsersButton(IContextMenuUC systemUsersUC)
        {
            fUserRightsContextMenuExtender.ExtendUC(systemUsersUC, fHasDefineUserProfileRights);
            // Removing the handler before adding it keeps repeated BuildForm calls from ReloadData
            // from attaching StartTmCc more than once.
            fUserRightsContextMenuExtender.OnOpenControlCenter -= StartTmCc;
            fUserRightsContextMenuExtender.OnOpenControlCenter += StartTmCc;
        }

        protected override void DoOnBeforeAddNewRow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No profile has been selected yet, so there are no rights to push to the panel.
            if (fCurrentUserProfile == null) { return; }
            OnUserProfileChanged?.Invoke(fCurrentUserProfile.UserPermissions);
        }
        
        protected override bool DoOnBeforeCopiedRow()
        {
            OnUserProfileChanged?.Invoke(fCurrentUserProfile.UserPermissions);
            return true;
        }
        #endregion
        #region Override XpoService (IXpoService)
        public override void DoAddBase(IFentavexBase profile)
        {
            // A non-UserProfile entity makes the cast yield null, and the method stops.
            fCurrentUserProfile = profile as UserProfile;
            if (fCurrentUserProfile == null) { return; }
            OnUserProfileChanged?.Invoke(fCurrentUserProfile.UserPermissions);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            var profileToCopy = source as UserProfile;
            var copyProfile = destination as UserProfile;
            profileToCopy.Copy(copyProfile);
            // The panel shows the copy's rights, and the copy becomes the profile that a later
            // save targets.
            OnUserProfileChanged?.Invoke(copyProfile.UserPermissions);
            fCurrentUserProfile = copyProfile;
        }

        public override void DoOnChanged(DevExpress.XtraGrid.Views.Grid.GridView gridView, IFentavexBase entity)
        {
            var userProfile = entity as UserProfile;
            if (userProfile == null) { return; }
            OnUserProfileChanged?.Invoke(userProfile.UserPermissions);
            fCurrentUserProfile = userProfile;
        }

        /// <summary>
        /// Reload data for control
        /// </summary>
        protected internal override void ReloadData()
        {
            // Rebuilds the whole form, which re-reads every profile from the service.
            BuildForm();
        }
        #endregion
    }
}
