/*
 * Exposes, as read-only properties, the logged-in user's id, name and permission lists, the
 * application level and the main form title. Each getter reads straight through
 * serviceContainer.DataContext on every access and nothing is cached here, so the values follow
 * whatever DataContext holds at the time of the call.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    internal partial class CurrentUserContext : TypicalServiceBase, ICurrentUserContext, Interface.BusinessLayer.Service.ISecurityService
    {
       
        #region properties

        #region Login Info

        /// <summary>
        /// Reads LoggedIn.Id, while the profile lookup in AdministratorRoleProvider keys on
        /// LoggedIn.UserId.
        /// </summary>
        public Guid LoggedInUserId
        {
            get { return serviceContainer.DataContext.LoggedIn.Id; }
        }

        public string LoggedInUserName
        {
            get { return serviceContainer.DataContext.LoggedIn.UserName; }
        }

        public ApplicationLevel CurrentApplicationLevel
        {
            get { return serviceContainer.DataContext.ApplicationLevel; }
        }

        public string MainFormTitle
        {
            get
            {
                return serviceContainer.DataContext.ProjectView.MainFormTitle;
            }
        }

        /// <summary>
        /// Returns the list that LoggedIn holds, as DataContext supplies it.
        /// </summary>
        public List<Interface.Enum.ModulePermission> ModulePermissions2
        {
            get
            {
                return serviceContainer.DataContext.LoggedIn.ModulePermissionList;
            }
        }

        public List<Interface.Enum.UserPermission> UserPermissions2
        {
            get
            {
                return serviceContainer.DataContext.LoggedIn.UserPermissionList;
            }
        }
        #endregion Login Info



        #endregion properties
    }
}
