/*
 * Stores a Windows group as a persistent object, by name and by a security identifier string. Both
 * values are set through SetPropertyValue, so changes are recorded until the next save. The
 * transfer copies them as raw fields, and there are no references to resolve afterwards.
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
    /// A Windows group whose members may log in.
    /// </summary>
    public class WindowsGroup : FentavexOid, IWindowsGroup
    {
        /// <summary>
        /// FentavexBase.OnSaving stamps TYPE_ID_STRING into the TypeId column.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Windows group";
        internal const string TYPE_ID_STRING = "WINGROUP";

        /// <summary>
        /// The group name and the SID are independent fields; nothing here checks that they
        /// describe the same group.
        /// </summary>
        [Persistent("Group")]
        private string fGroup;
        [Persistent("Sid")]
        private string fSid;

        public WindowsGroup(Session session) : base(session) { }

        public WindowsGroup(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fGroup")]
        public string Group { get => fGroup; set => SetPropertyValue(nameof(Group), ref fGroup, value); }

        [PersistentAlias("fSid")]
        public string Sid { get => fSid; set => SetPropertyValue(nameof(Sid), ref fSid, value); }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (WindowsGroup)source;
            var to = (WindowsGroup)copy;
            // These are direct field writes, so the copy does not record them as changes.
            to.fGroup = from.fGroup;
            to.fSid = from.fSid;
        }
    }
}
