/*
 * A logical location of a project, built on SoftwareLocation. Its copy step fills the
 * destination's sub-locations with new LogicalLocation objects made from the source's
 * sub-locations through the transfer constructor.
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
    /// A logical (PLC/DCS) location of a project.
    /// </summary>
    public class LogicalLocation : SoftwareLocation, ILogicalLocation
    {
        /// <summary>
        /// Returned by TypeDisp; TYPE_ID_STRING is returned by TypeId.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Logical location";
        internal const string TYPE_ID_STRING = "LOGICLOC";

        public LogicalLocation(Session session) : base(session) { }

        public LogicalLocation(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        protected override void InternalCopy(SoftwareLocation source, SoftwareLocation destination, ITransferInfo transferInfo)
        {
            // Each direct sub-location of source becomes a new LogicalLocation in the
            // destination's session, built from it with the same transferInfo, and is added to
            // destination.SubLocations.
            foreach (SoftwareLocation item in source.SubLocations)
                destination.SubLocations.Add(new LogicalLocation(destination.Session, item, transferInfo));
        }
        /// <summary>
        /// Explicitly answers ILocationBase.IsDeleted with the inherited IsDeleted.
        /// </summary>
        bool ILocationBase.IsDeleted => base.IsDeleted;
    }
}
