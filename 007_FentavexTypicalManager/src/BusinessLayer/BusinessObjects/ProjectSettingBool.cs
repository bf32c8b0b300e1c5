/*
 * Defines a project setting with a true or false value. It adds only the typed field, its
 * conversion from arbitrary objects and its part of the copy.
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
    /// A project setting that is on or off.
    /// </summary>
    public class ProjectSettingBool : ProjectSetting
    {
        /// <summary>
        /// Shares its display text with ProjectSettingString; only TypeId tells the two types
        /// apart.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Project setting";
        internal const string TYPE_ID_STRING = "PRJSETBOOL";

        [Persistent("Value")]
        private bool fValue;

        public ProjectSettingBool(Session session) : base(session) { }

        public ProjectSettingBool(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fValue")]
        public bool Value { get => fValue; set => SetPropertyValue(nameof(Value), ref fValue, value); }

        /// <summary>
        /// A bool is taken as it is. Anything else is turned into text and parsed, and a failed
        /// parse counts as false: "True" or "true" gives true, while "1", "yes" or null give false.
        /// </summary>
        public override object ValueAsObject { get => Value; set => Value = value is bool b ? b : bool.TryParse(value?.ToString(), out var parsed) && parsed; }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // The base copy runs first for the name and project. This class holds no reference to
            // resolve, so the inherited ResolveReferences is all the second step needs.
            base.TransferFields(source, copy, transferInfo);
            var from = (ProjectSettingBool)source;
            var to = (ProjectSettingBool)copy;
            to.fValue = from.fValue;
        }
    }
}
