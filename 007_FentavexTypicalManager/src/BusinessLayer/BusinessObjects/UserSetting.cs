/*
 * Persists one saved layout or setting of a user: form and control names, a name, a data string
 * and a settings blob, linked to the owning User through an aggregated association. UserId exposes
 * the owner's Oid, or -1 when there is no owner, and the explicit interface members hand out the
 * same values as interface types. Copying follows the two-step transfer: raw fields first, then
 * the user reference is resolved.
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
    /// A layout or setting a user keeps for one control of a form.
    /// </summary>
    public class UserSetting : FentavexOid, IUserSetting
    {
        internal const string TYPE_DISPLAY_STRING = "User setting";
        internal const string TYPE_ID_STRING = "USERSET";

        [Persistent("Control")]
        private string fControl;
        [Persistent("Data")]
        private string fData;
        [Persistent("Form")]
        private string fForm;
        [Persistent("Name")]
        private string fName;
        [Persistent("Settings")]
        private byte[] fSettings;
        /// <summary>
        /// This field is the child side of User.UserSettings. Because that collection is
        /// aggregated, this setting is removed when its user is deleted.
        /// </summary>
        [Persistent("User"), Association("User-UserSetting")]
        private User fUser;

        public UserSetting(Session session) : base(session) { }

        public UserSetting(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fControl")]
        public string Control { get => fControl; set => SetPropertyValue(nameof(Control), ref fControl, value); }

        [PersistentAlias("fData")]
        public string Data { get => fData; set => SetPropertyValue(nameof(Data), ref fData, value); }

        [PersistentAlias("fForm")]
        public string Form { get => fForm; set => SetPropertyValue(nameof(Form), ref fForm, value); }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fSettings")]
        public byte[] Settings { get => fSettings; set => SetPropertyValue(nameof(Settings), ref fSettings, value); }

        [PersistentAlias("fUser")]
        public User User { get => fUser; set => SetPropertyValue(nameof(User), ref fUser, value); }

        /// <summary>
        /// Yields -1 when no user is set, so callers always get a number, even for an unattached
        /// setting.
        /// </summary>
        public int UserId => User?.Oid ?? -1;
        /// <summary>
        /// Passes XPO's own deleted state through the interface.
        /// </summary>
        bool IUserSetting.IsDeleted => IsDeleted;

        IUser IUserSetting.User => User;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (UserSetting)source;
            var to = (UserSetting)copy;
            to.fControl = from.fControl;
            to.fData = from.fData;
            to.fForm = from.fForm;
            to.fName = from.fName;
            // Only the array reference is assigned, so source and copy share one byte array until
            // either Settings property is given a new one.
            to.fSettings = from.fSettings;
            to.fUser = from.fUser;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Replaces the source's user with the value the transfer lookup returns; a setting
            // with no user keeps null.
            if (fUser != null) User = transferInfo.LookUpItem(fUser);
        }
    }
}
