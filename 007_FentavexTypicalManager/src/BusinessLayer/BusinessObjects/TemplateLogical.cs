/*
 * Defines the logical template kind. It takes all stored state, typical handling and field
 * transfer from TemplateSoftware, and adds only its display name, its type id, and Copy and Derive
 * overrides that create a TemplateLogical.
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
    /// A template of a logical (PLC/DCS) location.
    /// </summary>
    public class TemplateLogical : TemplateSoftware, ITemplateLogical
    {
        /// <summary>
        /// TypeDisp and TypeId return these strings. Each template kind here has its own pair, so
        /// changing them changes what every logical template reports.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Template logical";
        internal const string TYPE_ID_STRING = "TPLLOGIC";

        public TemplateLogical(Session session) : base(session) { }

        public TemplateLogical(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// The copy starts on the same software location, set through TemplateSoftware's internal
        /// setter, before the base Copy fills in the rest.
        /// </summary>
        public override ICopyable Copy() => Copy(new TemplateLogical(Session) { SoftwareLocation = SoftwareLocation });
        /// <summary>
        /// The object is built through the transfer constructor from this source, and IsRoot false
        /// marks it as derived.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo) => new TemplateLogical(Session, this, transferInfo) { IsRoot = false };
    }
}
