/*
 * Represents a SCADA location, a kind of software location. Its constructors are internal, one of
 * them building the object from a source during a transfer. When a location is copied, each
 * sub-location of the source becomes a new ScadaLocation, built with the transfer constructor in
 * the destination's session and added to the destination's sub-locations.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB.Exceptions;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ScadaLocation : SoftwareLocation, IScadaLocation
    {
        #region TypeIdentification
        private const string TYPE_DISPLAY_STRING = "Scada location";
        /// <summary>
        /// Internal rather than private, unlike the display string, so other code in the assembly
        /// can read the type id.
        /// </summary>
        internal const string TYPE_ID_STRING = "SCADALOC";

        public override string TypeDisp { get { return TYPE_DISPLAY_STRING; } }
        public override string TypeId { get { return TYPE_ID_STRING; } }
        #endregion

        #region CreationAndInitialization
        internal ScadaLocation(Session session) : base(session) { }
        internal ScadaLocation(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
        #endregion

        protected override void InternalCopy(SoftwareLocation source, SoftwareLocation destination, ITransferInfo transferInfo)
        {
            foreach (SoftwareLocation item in source.SubLocations)
            {
                // Every sub-location becomes a ScadaLocation whatever its own type, created in the
                // destination's session so it belongs with the destination.
                destination.SubLocations.Add(new ScadaLocation(destination.Session, item, transferInfo));
            }
        }

        /// <summary>
        /// Explicit interface member that hands ILocationBase callers the base class's IsDeleted
        /// value.
        /// </summary>
        bool ILocationBase.IsDeleted => base.IsDeleted;
    }
}
