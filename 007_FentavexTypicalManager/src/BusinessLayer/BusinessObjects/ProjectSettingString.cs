/*
 * Defines a project setting holding free text. It adds the typed field, a conversion from any
 * object via ToString and its part of the copy.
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
    /// A project setting that holds a text.
    /// </summary>
    public class ProjectSettingString : ProjectSetting, IProjectSettingString
    {
        /// <summary>
        /// Same display text as the bool variant; TypeId is what distinguishes the two.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Project setting";
        internal const string TYPE_ID_STRING = "PRJSETSTR";

        [Persistent("Value")]
        private string fValue;

        public ProjectSettingString(Session session) : base(session) { }

        public ProjectSettingString(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fValue")]
        public string Value { get => fValue; set => SetPropertyValue(nameof(Value), ref fValue, value); }

        /// <summary>
        /// Null stays null; any other object is stored as its ToString text, so 5 becomes "5" and
        /// true becomes "True". Reading returns the stored string, which may be null.
        /// </summary>
        public override object ValueAsObject { get => Value; set => Value = value?.ToString(); }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProjectSettingString)source;
            var to = (ProjectSettingString)copy;
            // Strings are immutable, so sharing the reference with the source is as good as a full
            // copy.
            to.fValue = from.fValue;
        }
    }
}
