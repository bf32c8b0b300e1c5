/*
 * Concrete location format for SCADA locations. All behaviour comes from LocationFormatSoftware,
 * including the block on deleting a format that a project has selected. This class only supplies
 * its display name and type key.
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
    /// The location format of SCADA locations.
    /// </summary>
    public class LocationFormatScada : LocationFormatSoftware, ILocationFormatScada
    {
        /// <summary>
        /// Returned by TypeDisp; the key below, returned by TypeId, tells this format apart from
        /// the logical one built on the same base.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Location format SCADA";
        internal const string TYPE_ID_STRING = "LOCFMTSCA";

        public LocationFormatScada(Session session) : base(session) { }

        /// <summary>
        /// Transfer constructor; copying is handled entirely by the base classes.
        /// </summary>
        public LocationFormatScada(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;
    }
}
