/*
 * Concrete location format for logical locations. Everything it does (template types, flattened
 * level lists and the in-use check on delete) comes from LocationFormatSoftware. This class only
 * supplies its display name and type key.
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
    /// The location format of logical locations.
    /// </summary>
    public class LocationFormatLogical : LocationFormatSoftware, ILocationFormatLogical
    {
        /// <summary>
        /// Returned by TypeDisp; the type key below, returned by TypeId, tells this format apart
        /// from the SCADA one built on the same base.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Location format logical";
        internal const string TYPE_ID_STRING = "LOCFMTLOG";

        /// <summary>
        /// Plain session constructor used for new formats and for loading stored ones.
        /// </summary>
        public LocationFormatLogical(Session session) : base(session) { }

        public LocationFormatLogical(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;
    }
}
