/*
 * Holds what every I/O unit shares: a link to the station it sits in or the library it belongs to,
 * a one-based Position taken from its sequence number, and a structure code built from panel,
 * station and position. GetOwner prefers the library and falls back to the station, while the
 * category looks only at the station. Copy relinks the library to the copy through the linker
 * service. ResolveReferences afterwards moves the library and the definition id to their
 * counterparts in the transfer. GetAll lists the active company standard's units of one exact kind
 * that sit in no station.
 */
using System;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils;


namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [Persistent]
    public abstract class IoUnitBase : IoModuleLibrary, IIoUnitBase
    {
        private const string TYPE_DISPLAY_STRING = "IoUnitBase";
        internal const string  TYPE_ID_STRING = "IOUNITBASE";

        [Association("IoStation-IoUnitBase")]
        [Persistent("IoStation")]
        private IoStation fIoStation;

        [Association("Library-IoUnitBase")]
        [Persistent("Library")]
        private Library fLibrary;

        public abstract void AssignAddresses(IoAddressMap ioAddresser);
        
        protected IoUnitBase(Session session) : base(session) { }

        protected IoUnitBase(Session session, IoUnitBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
        
        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;




        [NonPersistent]
        public virtual int NumberOfAddresses => 0;

        
        /// <summary>
        /// Mapped as SequenceNumber+1 so queries can sort and filter on it; sequence number 0 gives
        /// position 1.
        /// </summary>
        [PersistentAlias("SequenceNumber+1")]
        public int Position => SequenceNumber + 1;


        [PersistentAlias("fLibrary")]
        protected internal Library Library
        {
            get => fLibrary;
            set => SetPropertyValue(nameof(Library), ref fLibrary, value);
        }

        ILibrary IIoUnitBase.Library => Library;
        

        [PersistentAlias("fIoStation")]
        public IoStation IoStation
        {
            get => fIoStation;
            set => SetPropertyValue(nameof(IoStation), ref fIoStation, value);
        }

        IIoStation IIoUnitBase.IoStation => IoStation;

        /// <summary>
        /// The active company standard's library units (those in no station) of one kind: CPUs, other I/O units or
        /// utilities; only the enabled ones when asked.
        /// </summary>
        public static XPCollection<IoUnitBase> GetAll(Utils.Enums.IoUnitType type, bool enabledOnly)
        {
            var standard = (CompanyStandard)ServiceLocator.Resolve<ICompanyStandardRepository>().ActiveCompany;
            // Any type other than CPU or Utility means a plain IoUnit. The GetType match is exact,
            // so asking for IoUnit leaves out CPUs even though IoUnitCpu derives from IoUnit.
            var kind = type == Utils.Enums.IoUnitType.CPU ? typeof(IoUnitCpu) : type == Utils.Enums.IoUnitType.Utility ? typeof(IoUnitUtility) : typeof(IoUnit);
            // The filter runs in memory over the standard's units, and the result is a new
            // collection in the standard's session that holds the filtered list.
            return new XPCollection<IoUnitBase>(standard.Session, standard.IoUnitBases.Where(u => u.GetType() == kind && u.IoStation == null && (!enabledOnly || u.Enabled)).ToList());
        }

       

        
        /// <summary>
        /// Group and SubGroup must not be blank; an empty string from ValidateRequiredName means
        /// the value is valid.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Group):
                    return ValidationResultDto.Create(ValidateRequiredName(Group));
                case nameof(SubGroup):
                    return ValidationResultDto.Create(ValidateRequiredName(SubGroup));
                default:
                    return base.GetValidation(propertyName);
            }
        }

       
        protected override void InnerGetCategory(out ILinkedOwner owner, out string category)
        {
            if (IoStation != null)
            {
                owner = IoStation;
                category = nameof(IoStation);
            }
            else
            {
                category = String.Empty;
                owner = null;
            }
        }

        protected virtual string ValidateRequiredName(string value) =>
            !string.IsNullOrWhiteSpace(value) ? String.Empty : MessageCatalog.Lookup("Value may not be empty");

        protected internal override void UpdateStructureCodes()
        {
            // Without a hardware product there is nothing to update; a unit outside a station gets
            // an empty code.
            if (HardwareProduct != null) HardwareProduct.StructureCode = BuildStructureCode();
        }

        protected internal override string BuildStructureCode()
        {
            if (IoStation == null) return string.Empty;

            // Example: panel A1, station position 2 and unit position 5 give PnlA1S002U005.
            // Positions above 999 stay whole, since PadLeft only pads.
            var panel = IoStation.Panel.Name!;
            var stationPos = IoStation.Position.ToString().PadLeft(3, '0');
            var unitPos = Position.ToString().PadLeft(3, '0');

            var address = "Pnl" + panel + "S" + stationPos + "U" + unitPos;

            return address;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            var getSource = ArgumentGuard.CastAs<IoUnitBase>(source, false);
            var setDestination = ArgumentGuard.CastAs<IoUnitBase>(copy, false);
            base.TransferFields(getSource, setDestination, transferInfo);
            // Only the library reference is copied here; the station link is not.
            setDestination.fLibrary = getSource.fLibrary;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // When the source has a library, it is swapped for its counterpart in the transfer and
            // this unit is added to that library's units.
            if (Library != null)
            {
                Library = transferInfo.LookUpItem(Library);
                Library.IoUnitBases.Add(this);
            }
            // The definition id is then replaced by the id of the transfer's counterpart of the
            // unit it names.
            var lookUpTemplate = PlaceholderConfigService.FindIoUnitBase(DefinitionId);
            Designate(transferInfo.LookUpItem(lookUpTemplate).DefinitionId);
        }

        public override ICopyable Copy(ICopyable destination)
        {
            var destinationX = ArgumentGuard.CastAs<IoUnitBase>(destination, false);
            var result = base.Copy(destinationX) as IoUnitBase;
            // After the base copy, the library is linked to the copy through the linker service.
            var linker = ContextAccessor<ServiceHub>.Instance.LinkerService.Link(Library, result);
            return result;
        }

        public override string ValidateRemove()
        {
            var result = base.ValidateRemove();
            // A non-blank result from the base check goes straight back; otherwise the delete check
            // decides.
            if (StringChecks.IsBlank(result))
                return result;
            return ValidateDelete();
        }

        public override ILinkedOwner GetOwner()
        {
            // The library owns the unit when set, otherwise the station does; a unit with neither
            // has no owner.
            return (ILinkedOwner)Library ?? IoStation;
        }

        public override void UnlinkFromStation()
        {
            // Detaches this unit from its station through the linker service's InternalUnLink.
            var unlinker = ContextAccessor<ServiceHub>.Instance.LinkerService.InternalUnLink(IoStation, this);
        }
    }
}
