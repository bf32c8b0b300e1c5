/*
 * Extends an I/O unit with a start address for each I/O type and with address assignment that
 * carries on past its own channels. AssignAddresses addresses the CPU's channels first. It then
 * addresses each unit the station returns above it, until there is none or the next one is another
 * CPU. All of them share one IoAddressMap, so offsets run on from unit to unit. Copies clone every
 * start address entry and point each clone back at the new CPU.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class IoUnitCpu : IoUnit, IIoUnitCpu
    {
        public const string TYPE_DISPLAY_STRING = "I/O unit CPU";
        internal const string  TYPE_ID_STRING = "IOUNITCPU";
        
        internal IoUnitCpu(Session session) : base(session) { }

        internal IoUnitCpu(Session session, IoUnitCpu source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        

        [Association("IoUnitCpu-IoTypeStartAddress")]
        [Aggregated]
        public XPCollection<IoTypeStartAddress> IoTypeStartAddresses => GetCollection<IoTypeStartAddress>("IoTypeStartAddresses");

        /// <summary>Sets the I/O type's start address, adding its entry when the CPU has none yet.</summary>
        public override void SetStartAddressByIoType(IIoType ioType, long startAddress)
        {
            // At most one entry per I/O type is kept, and a missing one is created. The cast below
            // requires ioType to be an IoType.
            var entry = System.Linq.Enumerable.FirstOrDefault(IoTypeStartAddresses, a => a.IoType == ioType);
            if (entry == null)
                IoTypeStartAddresses.Add(entry = new IoTypeStartAddress(Session) { IoType = (IoType)ioType, IoTypeDefinitionId = ((IoType)ioType).DefinitionId });
            entry.StartAddress = startAddress;
        }
        

        protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo info)
        {
            var getSource = ArgumentGuard.CastAs<IoUnitCpu>(source, false);
            var setDestination = ArgumentGuard.CastAs<IoUnitCpu>(destination, false);
            base.TransferFields(getSource, setDestination, info);
            TranslateIoUnitCpu(getSource, setDestination, info);
        }

        private static void TranslateIoUnitCpu(IoUnitCpu source, IoUnitCpu destination, ITransferInfo info)
        {
            foreach (var x in source.IoTypeStartAddresses)
            {
                var clone = new IoTypeStartAddress(destination.Session, x, info);
                destination.IoTypeStartAddresses.Add(clone);
                // The back reference to the owning CPU is set explicitly on each clone.
                clone.IoUnitCpu = destination;
            }
        }

        public override ICopyable Copy() => Copy(new IoUnitCpu(Session));

        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            // As in IoUnit.Derive, the result is not a root, keeps this DefinitionId and has no
            // library; TransferFields still clones the start addresses.
            var result = new IoUnitCpu(Session, this, transferInfo);
            result.IsRoot = false;
            result.Library = null;
            result.Designate(DefinitionId);
            return result;
        }

        public override void AssignAddresses(IoAddressMap ioAddresser)
        {
            // The CPU's own channels are addressed first, which also gives the map this CPU's
            // format if it had none.
            base.AssignAddresses(ioAddresser);
            var upper = IoStation.GetUpperUnit<IoUnitBase>(this);
            // Example: if GetUpperUnit yields an I/O unit, then a utility, then a second CPU, the
            // I/O unit is addressed, the utility is visited but uses nothing, and the walk stops
            // at the second CPU.
            while (upper != null && upper is not IoUnitCpu)
            {
                upper.AssignAddresses(ioAddresser);
                upper = IoStation.GetUpperUnit<IoUnitBase>(upper);
            }
        }
    }
}
