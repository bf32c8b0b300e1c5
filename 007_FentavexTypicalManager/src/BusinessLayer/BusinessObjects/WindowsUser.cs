/*
 * Persistent link between a user and a Windows group, with a SID string. Each reference is exposed
 * twice. One is an internal object property that writes through SetPropertyValue. The other is a
 * public integer id that reads the referenced object's Oid and, when set, loads that object by key
 * from the same session.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using DevExpress.Xpo;

#pragma warning disable 1591

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <see cref="Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IWindowsUser" />
    public class WindowsUser : FentavexOid, IWindowsUser
    {
        #region "Private/Protected Members"

        [Persistent("User")]
        private User fUser;


        [Persistent("WindowsGroup")]
        private WindowsGroup fWindowsGroup;


        #endregion

        #region Properties
        [PersistentAlias("fUser")]
        internal User User
        {
            get
            {
                return fUser;
            }
            set
            {
                SetPropertyValue("User", ref fUser, value);
            }
        }


        /// <summary>
        /// User
        /// </summary>
        [PersistentAlias("fUser")]
        public int UserId
        {
            get
            {
                // Returns -1 when no user is assigned.
                return User?.Oid ?? -1;
            }
            set
            {
                // Skips the lookup when the id already matches; otherwise the user is loaded by
                // key from this object's session and assigned through User.
                if ((User == null) || (UserId != value))
                {
                    User = Session.GetObjectByKey<User>(value);
                }
            }
        }
        
        /// <summary>
        /// SID
        /// </summary>
        public string Sid
        {
            get;
            set;
        }
        
        [PersistentAlias("fWindowsGroup")]
        internal WindowsGroup WindowsGroup
        {
            get
            {
                return fWindowsGroup;
            }
            set
            {
                SetPropertyValue("WindowsGroup", ref fWindowsGroup, value);
            }
        }


        /// <summary>
        /// Пользовательская группа Windows
        /// </summary>
        [PersistentAlias("fWindowsGroup")]
        public int WindowsGroupId
        {
            get
            {
                // Returns -1 when no group is assigned.
                return WindowsGroup?.Oid ?? -1;
            }
            set
            {
                // Same rule as UserId: the group is only reloaded from the session when none is
                // set or the id differs.
                if ((WindowsGroup == null) || (WindowsGroupId != value))
                {
                    WindowsGroup = Session.GetObjectByKey<WindowsGroup>(value);
                }
            }
        }

        public override string TypeId
        {
            // A fixed identifier string returned for every instance.
            get { return "DF9ACAFD-FCE9-45F7-9C40-C201A64ECBA3"; }
        }

        public override string TypeDisp
        {
            // Reading the display type is not supported and always throws.
            get { throw new NotSupportedException(); }
        }

        public override List<string> ConfigurationProperties
        {
            get 
            {
                // A new empty list is built on each read, so a caller changing it does not affect
                // later reads.
                return new List<string>()
                {
                };
            }
        }

        #endregion

        #region constructors
        /// <summary />
        /// <param name="session"></param>
        public WindowsUser(Session session) : base(session) { }

        #endregion

        #region sample methods
        /// <summary>
        /// Returns whatever the service's NeverChanged reports, without looking at this object's
        /// state.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService) { return configurationChangeRegisterService.NeverChanged(); } 
        #endregion
    }
}
