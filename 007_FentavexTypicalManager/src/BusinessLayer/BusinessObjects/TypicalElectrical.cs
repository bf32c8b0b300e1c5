/*
 * Describes an electrical plugin typical: its drawing size, offset, placement direction, two flags
 * and a definition id. A new typical takes its own GlobalId as its definition id. A copy keeps the
 * id of its source, so a copy and its source share one definition id. Every field here is a plain
 * value; reference mapping is left to the base classes.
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
    /// An electrical typical drawn by a CAD plug-in.
    /// </summary>
    public class TypicalElectrical : TypicalPlugin, ITypicalElectrical
    {
        internal const string TYPE_DISPLAY_STRING = "Typical electrical";
        internal const string TYPE_ID_STRING = "TYPELEC";

        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("Width")]
        private double fWidth;
        [Persistent("Height")]
        private double fHeight;
        [Persistent("OffSetX")]
        private double fOffSetX;
        [Persistent("OffSetY")]
        private double fOffSetY;
        [Persistent("PlacementDirection")]
        private Direction fPlacementDirection;
        [Persistent("Stamp")]
        private bool fStamp;
        [Persistent("AllowPositionChanges")]
        private bool fAllowPositionChanges;

        /// <summary>
        /// XPO also runs this constructor when it loads a stored object. The IsLoading check keeps
        /// a loaded typical's stored definition id from being overwritten. The field is written
        /// directly, without change notification.
        /// </summary>
        public TypicalElectrical(Session session) : base(session)
        {
            // A new typical is its own definition (the configuration screen edits a definition's size and placement).
            if (!IsLoading) fDefinitionId = GlobalId;
        }

        /// <summary>
        /// No definition id is assigned here; TransferFields copies the source's id instead.
        /// </summary>
        public TypicalElectrical(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        /// <summary>
        /// Width, height and offsets are plain doubles, with no unit or range check in this class.
        /// </summary>
        [PersistentAlias("fWidth")]
        public double Width { get => fWidth; set => SetPropertyValue(nameof(Width), ref fWidth, value); }

        [PersistentAlias("fHeight")]
        public double Height { get => fHeight; set => SetPropertyValue(nameof(Height), ref fHeight, value); }

        [PersistentAlias("fOffSetX")]
        public double OffSetX { get => fOffSetX; set => SetPropertyValue(nameof(OffSetX), ref fOffSetX, value); }

        [PersistentAlias("fOffSetY")]
        public double OffSetY { get => fOffSetY; set => SetPropertyValue(nameof(OffSetY), ref fOffSetY, value); }

        [PersistentAlias("fPlacementDirection")]
        public Direction PlacementDirection { get => fPlacementDirection; set => SetPropertyValue(nameof(PlacementDirection), ref fPlacementDirection, value); }

        [PersistentAlias("fStamp")]
        public bool Stamp { get => fStamp; set => SetPropertyValue(nameof(Stamp), ref fStamp, value); }

        [PersistentAlias("fAllowPositionChanges")]
        public bool AllowPositionChanges { get => fAllowPositionChanges; set => SetPropertyValue(nameof(AllowPositionChanges), ref fAllowPositionChanges, value); }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TypicalElectrical)source;
            var to = (TypicalElectrical)copy;
            // The copy keeps the source's definition id rather than its own GlobalId.
            to.fDefinitionId = from.fDefinitionId;
            to.fWidth = from.fWidth;
            to.fHeight = from.fHeight;
            to.fOffSetX = from.fOffSetX;
            to.fOffSetY = from.fOffSetY;
            to.fPlacementDirection = from.fPlacementDirection;
            to.fStamp = from.fStamp;
            to.fAllowPositionChanges = from.fAllowPositionChanges;
        }
    }
}
