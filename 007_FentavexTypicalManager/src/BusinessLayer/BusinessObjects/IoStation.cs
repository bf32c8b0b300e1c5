/*
 * Models an I/O station: a remote-I/O flag, a slot count, and either a library or a panel it
 * belongs to, with its I/O units held as aggregated children. GetOwner prefers the panel and falls
 * back to the library, so a station placed in a panel is owned by that panel. GetAll lists the
 * active company standard's stations that have no panel. Remove validates and then deletes, and
 * Copy and Derive build new stations in the same session.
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
    /// An I/O station of a panel with slots for I/O units.
    /// </summary>
    public class IoStation : IoModuleLibrary, IIoStation, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O station";
        internal const string TYPE_ID_STRING = "IOSTATION";

        [Persistent("IsRemoteIo")]
        private bool fIsRemoteIo;
        [Persistent("NumberOfSlots")]
        private int fNumberOfSlots;
        [Persistent("Library"), Association("Library-IoStation")]
        private Library fLibrary;
        [Persistent("Panel"), Association("Panel-IoStation")]
        private Panel fPanel;

        public IoStation(Session session) : base(session) { }

        public IoStation(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fIsRemoteIo")]
        public bool IsRemoteIo { get => fIsRemoteIo; set => SetPropertyValue(nameof(IsRemoteIo), ref fIsRemoteIo, value); }

        [PersistentAlias("fNumberOfSlots")]
        public int NumberOfSlots { get => fNumberOfSlots; set => SetPropertyValue(nameof(NumberOfSlots), ref fNumberOfSlots, value); }

        [PersistentAlias("fLibrary")]
        public Library Library { get => fLibrary; internal set => SetPropertyValue(nameof(Library), ref fLibrary, value); }

        [PersistentAlias("fPanel")]
        public Panel Panel { get => fPanel; set => SetPropertyValue(nameof(Panel), ref fPanel, value); }

        [Association("IoStation-IoUnitBase"), Aggregated]
        public XPCollection<IoUnitBase> IoUnitBases => GetCollection<IoUnitBase>(nameof(IoUnitBases));

        /// <summary>Adds an I/O unit at the end of the station.</summary>
        public IoUnit AddIoUnit()
        {
            // The unit is created in the station's session and only added to the collection; this
            // method sets no Position on it.
            var unit = new IoUnit(Session);
            IoUnitBases.Add(unit);
            return unit;
        }

        /// <summary>
        /// Clamped at zero. For example, 8 slots with 3 units gives 5, while 8 slots with 10 units
        /// gives 0 instead of -2.
        /// </summary>
        public int NumberOfFreeSlots => Math.Max(0, NumberOfSlots - IoUnitBases.Count);

        /// <summary>The active company standard's library stations (those in no panel); only the enabled ones when asked.</summary>
        public static XPCollection<IoStation> GetAll(bool enabledOnly)
        {
            // Cast to the concrete CompanyStandard to reach its session and IoStations. The filter
            // runs in memory, and the result is a new collection in that session.
            var standard = (CompanyStandard)ServiceLocator.Resolve<ICompanyStandardRepository>().ActiveCompany;
            return new XPCollection<IoStation>(standard.Session, standard.IoStations.Where(s => s.Panel == null && (!enabledOnly || s.Enabled)).ToList());
        }
        ILibrary IIoStation.Library => Library;
        IPanel IIoStation.Panel => Panel;
        /// <summary>
        /// The cast makes both operands ILinkedOwner for ??. With neither a panel nor a library
        /// set, the owner is null and OwnerDefinitionId becomes Guid.Empty.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ILinkedOwner)Panel ?? Library;

        public void Remove()
        {
            // Null or empty means removal is allowed. Any other message is thrown as a
            // FunctionalException before Delete runs, so nothing is deleted.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }
        /// <summary>The unit in the slot above the given one, or null for the first slot.</summary>
        internal T GetUpperUnit<T>(IoUnitBase unit) where T : IoUnitBase => IoUnitBases.OfType<T>().Where(u => u.Position < unit.Position).OrderByDescending(u => u.Position).FirstOrDefault();
        /// <summary>
        /// Library is set on the new station before TransferFields copies the fields, so the copy
        /// keeps this station's library.
        /// </summary>
        public override ICopyable Copy() => Copy(new IoStation(Session) { Library = Library });
        /// <summary>
        /// The object initializer runs after the transfer constructor, so the derived station ends
        /// with IsRoot false regardless of what was copied.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo) => new IoStation(Session, this, transferInfo) { IsRoot = false };

        IEnumerable<IIoUnitBase> IIoStation.IoUnitBases => IoUnitBases;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoStation)source;
            var to = (IoStation)copy;
            to.fIsRemoteIo = from.fIsRemoteIo;
            to.fNumberOfSlots = from.fNumberOfSlots;
            // Library and Panel are copied verbatim. ResolveReferences then looks up each non-null
            // one through the transfer info.
            to.fLibrary = from.fLibrary;
            to.fPanel = from.fPanel;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fLibrary != null) Library = transferInfo.LookUpItem(fLibrary);
            if (fPanel != null) Panel = transferInfo.LookUpItem(fPanel);
        }
    }
}
