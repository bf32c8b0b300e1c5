/*
 * Connects an AccessRightsUC control to the owner of this controller. The control is created empty
 * and gets its rights when DataAccessRightsService parses a permission string. Its save requests
 * are passed on unchanged through SaveAccessRightsPermissions. GetAccessRightsUC has to run before
 * DoOnPermissionChanged, which uses fAccessRightsUC without a null check.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Constants;
using Fentavex.TypicalManager.Client.UserControls;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
    {
    internal class AccessRightsController:BaseController
        {
        private AccessRightsUC fAccessRightsUC;

        internal delegate void AccessRightsPermissionsSave(List<UserPermission> permissions);

        /// <summary>
        /// Raised with the list the control hands over on save; with no subscribers, the
        /// null-conditional invoke makes a save do nothing.
        /// </summary>
        internal event AccessRightsPermissionsSave SaveAccessRightsPermissions;

        public AccessRightsController(GuiView view) : base(view)
            {
            }

        /// <summary>
        /// Builds a new control on every call, with no rights checked until a profile's permissions come in through
        /// DoOnPermissionChanged. Only the latest stays in fAccessRightsUC, which the permission update and Dispose
        /// act on.
        /// </summary>
        public AccessRightsUC GetAccessRightsUC()
            {
            fAccessRightsUC = new AccessRightsUC(GuiView, new List<UserPermission>());
            fAccessRightsUC.SavePermissions += (DoPermissionsSave);
            return fAccessRightsUC;
            }

        /// <summary>
        /// Parses the whole permission string into UserPermission entries and replaces what the
        /// current control shows with them.
        /// </summary>
        public void DoOnPermissionChanged(string permissions)
            {
            DataAccessRightsService dataAccessControlRightsService = new DataAccessRightsService();
            List<UserPermission> allUserPermissions = dataAccessControlRightsService.ParseUsers(permissions);
            fAccessRightsUC.SetPermissions(allUserPermissions);
            }

        private void DoPermissionsSave(List<UserPermission> permissions)
            {
            SaveAccessRightsPermissions?.Invoke(permissions);
            }

        protected override void Dispose(bool disposing)
            {
            if (disposing)
                {
                // Null-conditional because Dispose can run before GetAccessRightsUC was ever
                // called.
                fAccessRightsUC?.Dispose();
                }

            base.Dispose(disposing);
            }
        }
    }
