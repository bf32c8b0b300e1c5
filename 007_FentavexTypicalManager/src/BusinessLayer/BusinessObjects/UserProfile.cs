/*
 * Stores a named permission profile: a permissions string, a public flag and the users who hold
 * it. Deletion is guarded: ValidateDelete returns the in-use message while any user points at the
 * profile, and Remove throws that message instead of deleting. Copy builds a fresh profile in the
 * same session and fills it through TransferFields under a copy-mode TransferSession.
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
    /// A set of permissions users are given.
    /// </summary>
    public class UserProfile : FentavexOid, IUserProfile, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "User profile";
        internal const string TYPE_ID_STRING = "USERPROF";

        [Persistent("Name")]
        private string fName;
        [Persistent("UserPermissions")]
        private string fUserPermissions;
        [Persistent("Public")]
        private bool fPublic;

        public UserProfile(Session session) : base(session) { }

        public UserProfile(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fUserPermissions")]
        public string UserPermissions { get => fUserPermissions; set => SetPropertyValue(nameof(UserPermissions), ref fUserPermissions, value); }

        [PersistentAlias("fPublic")]
        public bool Public { get => fPublic; set => SetPropertyValue(nameof(Public), ref fPublic, value); }

        [Association("UserProfile-User")]
        public XPCollection<User> Users => GetCollection<User>(nameof(Users));

        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Any user in the association blocks deletion; for example, a single remaining user yields
        /// the Delete_InUse message. With no users, the inherited rule decides, and an empty string
        /// from it means the delete is allowed.
        /// </summary>
        public override string ValidateDelete() => Users.Any() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public string ValidateRemove() => ValidateDelete();

        public void Remove()
        {
            var message = ValidateRemove();
            // An empty message lets the delete go ahead. Any text becomes a FunctionalException,
            // and nothing is deleted.
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        public ICopyable Copy() => Copy(new UserProfile(Session));

        public ICopyable Copy(ICopyable destination)
        {
            // destination must be a UserProfile, or the cast throws. The TransferSession is
            // disposed as soon as the fields have been copied.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (UserProfile)destination, info);
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (UserProfile)source;
            var to = (UserProfile)copy;
            // Only the name, the permissions string and the public flag are copied; the users stay
            // with the source profile.
            to.fName = from.fName;
            to.fUserPermissions = from.fUserPermissions;
            to.fPublic = from.fPublic;
        }
    }
}
