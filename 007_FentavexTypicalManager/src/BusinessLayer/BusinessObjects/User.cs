/*
 * Holds one login account as a persistent XPO object: login name, display name, password value,
 * enabled and system flags, an owner definition id, the profile that grants its permissions and
 * the user's own aggregated settings. Every public setter goes through SetPropertyValue, so each
 * edit raises a change that FentavexBase records until the next save. Copying runs in two steps.
 * TransferFields copies the raw fields while the transfer constructor runs, and ResolveReferences
 * later replaces the profile reference with the one the transfer lookup returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A user of the program with the profile that gives the permissions.
    /// </summary>
    public class User : FentavexOid, IUser
    {
        /// <summary>
        /// This is the type name shown to users; TYPE_ID_STRING is what FentavexBase.OnSaving
        /// writes into the TypeId column on every save.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "User";
        internal const string TYPE_ID_STRING = "USER";

        [Persistent("UserName")]
        private string fUserName;
        [Persistent("Name")]
        private string fName;
        [Persistent("Password")]
        private string fPassword;
        [Persistent("Enabled")]
        private bool fEnabled;
        [Persistent("SystemAccount")]
        private bool fSystemAccount;
        [Persistent("OwnerDefinitionId")]
        private Guid fOwnerDefinitionId;
        /// <summary>
        /// This field is the owning side of the profile-to-users association. Setting it puts this
        /// user into that profile's Users, and while any user is there the profile refuses
        /// deletion.
        /// </summary>
        [Persistent("UserProfile"), Association("UserProfile-User")]
        private UserProfile fUserProfile;

        public User(Session session) : base(session) { }

        public User(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fUserName")]
        public string UserName { get => fUserName; set => SetPropertyValue(nameof(UserName), ref fUserName, value); }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fPassword")]
        public string Password { get => fPassword; set => SetPropertyValue(nameof(Password), ref fPassword, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fSystemAccount")]
        public bool SystemAccount { get => fSystemAccount; set => SetPropertyValue(nameof(SystemAccount), ref fSystemAccount, value); }

        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId { get => fOwnerDefinitionId; set => SetPropertyValue(nameof(OwnerDefinitionId), ref fOwnerDefinitionId, value); }

        [PersistentAlias("fUserProfile")]
        public UserProfile UserProfile { get => fUserProfile; set => SetPropertyValue(nameof(UserProfile), ref fUserProfile, value); }

        /// <summary>
        /// The collection is aggregated, so the settings belong to this user and XPO deletes them
        /// along with it.
        /// </summary>
        [Association("User-UserSetting"), Aggregated]
        public XPCollection<UserSetting> UserSettings => GetCollection<UserSetting>(nameof(UserSettings));

        IUserProfile IUser.UserProfile => UserProfile;

        /// <summary>Sets the login name and the stored password (its hash) together.</summary>
        public void SetUserAndPassword(string userName, string password)
        {
            // Both values go through the property setters, so each change is recorded and shows up
            // in IsChanged and ChangedMembers.
            UserName = userName;
            Password = password;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (User)source;
            var to = (User)copy;
            // The fields are written directly, bypassing SetPropertyValue, so the copy records no
            // changes for them. fUserProfile still points at the source's profile until
            // ResolveReferences runs.
            to.fUserName = from.fUserName;
            to.fName = from.fName;
            to.fPassword = from.fPassword;
            to.fEnabled = from.fEnabled;
            to.fSystemAccount = from.fSystemAccount;
            to.fOwnerDefinitionId = from.fOwnerDefinitionId;
            to.fUserProfile = from.fUserProfile;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // This runs after all transferred objects are built. The null check leaves a user
            // without a profile alone, and the setter records the swap as a change.
            if (fUserProfile != null) UserProfile = transferInfo.LookUpItem(fUserProfile);
        }
    }
}
