/*
 * Models an I/O unit that owns an ordered set of I/O channels. It refers to an I/O format only by
 * the format's definition id and resolves the format object on demand through the root library.
 * AssignAddresses walks the channels and asks a shared IoAddressMap for each channel's offset. It
 * writes the address the format gives and moves the map's cursor on, so several units can fill one
 * address range in turn. Copying and deriving first run TransferFields, which copies the format id
 * and clones or derives every channel; ResolveReferences then swaps the format for its counterpart
 * in the transfer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class IoUnit : IoUnitBase, IIoUnit
    {
        public const string TYPE_DISPLAY_STRING = "I/O unit";
        internal const string  TYPE_ID_STRING = "IOUNIT";
        
        /// <summary>
        /// Backing field for IoFormatDefinitionId; TransferFields writes it directly and so raises
        /// no change notification.
        /// </summary>
        private Guid fIoFormatDefinitionId;
        
        internal IoUnit(Session session) : base(session) { }

        internal IoUnit(Session session, IoUnit source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
       
        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// One address per channel, so a unit with 8 channels reports 8.
        /// </summary>
        public override int NumberOfAddresses => IoChannels.Count;


        [Association("IoUnit-IoChannel")]
        [Aggregated]
        public XPCollection<IoChannel> IoChannels => GetCollection<IoChannel>("IoChannels");

        IEnumerable<IIoChannel> IIoUnit.IoChannels => IoChannels;

        

        [Persistent]
        internal Guid IoFormatDefinitionId
        {
            get => fIoFormatDefinitionId;
            set => SetPropertyValue("IoFormatDefinitionId", ref fIoFormatDefinitionId, value);
        }
        
        
        internal void SetIoFormat(IoFormat value)
        {
            // A null format stores Guid.Empty. The explicit OnChanged raises the change for
            // IoFormatDefinitionId even when the stored id stays the same, in which case the
            // setter raises none.
            IoFormatDefinitionId = value?.DefinitionId ?? Guid.Empty;
            OnChanged("IoFormatDefinitionId");
        }

        [NonPersistent]
        public IoFormat IoFormat
        {
            // Not stored: each read looks the format up by its definition id within the root
            // library, so the unit keeps only the id and never a reference to the format object.
            get => IoChannelQueries.LookupIdUsingLibrary(IoFormatDefinitionId, RootLibraryId, Session);
            set => SetIoFormat(value);
        }

        IIoFormat IIoUnit.IoFormat => IoFormat;

        /// <summary>A unit that is not a CPU keeps no start addresses per I/O type.</summary>
        public virtual void SetStartAddressByIoType(IIoType ioType, long startAddress) { }

       
        
        public override ICopyable Copy() => Copy(new IoUnit(Session));

        /// <summary>Adds the number of channels after the last one, each offering the given configurations.</summary>
        public void AddIoChannels(int amount, IEnumerable<DataTransferObjects.IoChannelConfigurationDto> configurations)
        {
            // Materialised once, so the configurations are enumerated a single time and each new
            // channel gets its own fresh IoChannelConfiguration objects built from the same list.
            var offered = configurations.ToList();
            for (var i = 0; i < amount; i++)
            {
                // Numbering comes from the count before the channel is added. With 3 channels
                // present, the new one gets Position 4, Channel 3 and sequence number 3, and the
                // next loop pass sees a count of 4.
                var channel = new IoChannel(Session) { Position = IoChannels.Count + 1, Channel = IoChannels.Count };
                channel.SetSequenceNumber(IoChannels.Count);
                IoChannels.Add(channel);
                foreach (var configuration in offered)
                    channel.IoChannelConfigurations.Add(new IoChannelConfiguration(Session) { IoType = (IoType)configuration.IoType, IoSignalType = (IoSignalType)configuration.IoSignalType });
            }
        }
        
        
        /// <summary>
        /// A unit in a station is categorised under that station; a unit in no station has no owner
        /// and an empty category.
        /// </summary>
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

        
        public override void AssignAddresses(IoAddressMap ioAddresser)
        {
            // A map without a format takes this unit's format, while a map that already has one
            // keeps it. So a unit with no format of its own can still be addressed if an earlier
            // unit set the map's format.
            if (ioAddresser.IoFormat == null)
            {
                if (IoFormat != null) ioAddresser.IoFormat = IoFormat;
                else throw new FunctionalException(MessageCatalog.Lookup("I/O unit refresh - no IO format available"), (string)null);
            }
            if (!ioAddresser.IoFormat.IsValid) throw new FunctionalException(MessageCatalog.Lookup("I/O unit refresh - incomplete IO format settings"), (string)null);

            // These three checks run before any address is written. Only a missing format
            // configuration, found inside the loop, can stop the pass after some channels already
            // have new addresses.
            if (IoChannels.Any(x => x.SelectedIoType == null)) throw new FunctionalException(MessageCatalog.Lookup("I/O unit refresh - some IO types are not selected yet"), (string)null); // some I/O types are not selected yet

            try
            {
                XPBaseCollection sortedIoChannels = CollectionHelper3.CreateReadonlySortedCollection(IoChannels);
                foreach (IoChannel ioChannel in IoChannels)
                {
                    IoType ioType = ioChannel.SelectedIoType;
                    // Increment hands back the map's current byte and bit offset for this I/O
                    // type; the cursor is written back below, once the channel's size is known.
                    ioAddresser.Increment(ioType, out var byteOffset, out var bitOffset);
                    var x = ioAddresser.IoFormat.GetIoFormatDescription(ioType);
                    var cfg = x.IoFormatConfig;
                    if (cfg == null) throw new FunctionalException(MessageCatalog.Lookup("I/O unit refresh - incomplete IO format settings"), (string)null);
                    // The increment reported here acts below as the number of bits in one byte
                    // step.
                    ioChannel.Address = cfg.GetAddress(x, byteOffset, bitOffset, out var increment);
                    // Example: bitOffset 6, a data type value of 4 and increment 8 give 10 bits,
                    // so byteOffset grows by 1 and bitOffset becomes 2. The byte line must come
                    // first because the next line overwrites bitOffset.
                    byteOffset += (bitOffset + (int)x.IoDataType) / increment;
                    bitOffset = (bitOffset + (int)x.IoDataType) % increment;
                    // The cursor is stored per I/O type, so the next channel, or the next unit
                    // sharing this map, starts right after this one.
                    ioAddresser.SetCursor(ioType, byteOffset, bitOffset);
                }
            }
            finally
            {
                // Runs even when a check in the loop throws, so IoChannels is not left with
                // sorting applied.
                IoChannels.Sorting.Clear();
            }
        }

        protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo info)
        {
            var getSource = ArgumentGuard.CastAs<IoUnit>(source, false);
            var setDestination = ArgumentGuard.CastAs<IoUnit>(destination, false);
            // Base fields go first, then the raw format id is copied and the channels are cloned
            // or derived. The id still names the source's format until ResolveReferences maps it.
            base.TransferFields(getSource, setDestination, info);
            setDestination.fIoFormatDefinitionId = getSource.fIoFormatDefinitionId;
            TranslateIoUnit(getSource, setDestination, info);
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Takes the format named by the copied id and maps it to its counterpart in this
            // transfer. SetIoFormat stores that counterpart's definition id, or Guid.Empty when
            // the lookup yields null.
            var getReferenceIoFormat = IoChannelQueries.FindIoFormat(IoFormatDefinitionId);
            SetIoFormat(transferInfo.LookUpItem(getReferenceIoFormat));
        }

        private static void TranslateIoUnit(IoUnit source, IoUnit destination, ITransferInfo info)
        {
            // Deriving from a root unit derives each channel through IoChannel.Derive. Every other
            // transfer, including deriving from a unit that is not a root, copies each channel
            // through the transfer constructor.
            if (info.IsDeriving && source.IsRoot)
            {
                foreach(var x in source.IoChannels) destination.IoChannels.Add(x.Derive(info) as IoChannel);
            }
            else 
            {
                foreach (var x in source.IoChannels)
                {
                    var clone = new IoChannel(destination.Session, x, info);
                    destination.IoChannels.Add(clone);
                }
            }
        }

        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            // The derived unit is not a root, carries this unit's DefinitionId and has no library,
            // so GetOwner can only return its station.
            var result = new IoUnit(Session, this, transferInfo);
            result.IsRoot = false;
            result.Designate(DefinitionId);
            result.Library = null;
            return result;
        }

        protected internal override void UpdateStructureCodes()
        {
            base.UpdateStructureCodes();
            foreach (var ioChannel in IoChannels)
            {
                var oldAddress = ioChannel.GetOldAddress();
                // Only channels whose module I/O is a spare with a product update that product.
                // Its structure code becomes the channel's old address, not a code built from
                // panel and station.
                if (ioChannel.ModuleIo is { IsSpare: true } && ((IProductRelatable)ioChannel.ModuleIo).Product is { } product)
                {
                    product.ProductStructureBase.StructureCode = ioChannel.GetOldAddress();
                }
            }
        }

        /// <summary>
        /// Names of the properties checked for configuration changes; the format is listed by its
        /// stored id, not by IoFormat.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string> { "Name", "IoFormatDefinitionId", "HardwareProduct" };

        /// <inheritdoc />
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            // A derived unit registers only significant changes, while a root unit registers any
            // change or deletion.
            if (!IsRoot)
                return configurationChangeRegisterService.HasChangedSignificantly(this);
            return configurationChangeRegisterService.WhenChangedOrDeleted(this);
        }
    }
}
