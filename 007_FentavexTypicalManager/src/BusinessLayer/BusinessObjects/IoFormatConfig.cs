/*
 * Persists one address layout of an I/O format as an aggregated list of elements and turns it into
 * address text. GetAddress walks the elements in SequenceNumber order, writing the description's
 * code, literal separators, and the offsets in each numeric element's radix and length. AsString
 * shows the layout with zero offsets. The configuration is owned by an IoFormat, reports that
 * format's GlobalId as its owner definition, and acts as owner of its elements. Removal validates
 * before deleting, and Copy transfers fields inside a copy-mode TransferSession, as in IoFormat.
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
    /// The elements an I/O address of an I/O format is made of.
    /// </summary>
    public class IoFormatConfig : FentavexOid, IIoFormatConfig, ILinkedOwner, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O format configuration";
        internal const string TYPE_ID_STRING = "IOFMTCONF";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Enabled")]
        private bool fEnabled;
        /// <summary>
        /// One end of the IoFormat-IoFormatConfig association; the setter is internal.
        /// </summary>
        [Persistent("IoFormat"), Association("IoFormat-IoFormatConfig")]
        private IoFormat fIoFormat;

        public IoFormatConfig(Session session) : base(session) { }

        public IoFormatConfig(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fIoFormat")]
        public IoFormat IoFormat { get => fIoFormat; internal set => SetPropertyValue(nameof(IoFormat), ref fIoFormat, value); }

        /// <summary>
        /// Aggregated, so the elements are deleted with the configuration. GetAddress orders them
        /// by SequenceNumber, not by collection order.
        /// </summary>
        [Association("IoFormatConfig-IoFormatConfigElement"), Aggregated]
        public XPCollection<IoFormatConfigElement> IoFormatConfigElements => GetCollection<IoFormatConfigElement>(nameof(IoFormatConfigElements));

        /// <summary>
        /// Guid.Empty when no format is set.
        /// </summary>
        public Guid OwnerDefinitionId => IoFormat?.GlobalId ?? Guid.Empty;

        public Guid DefinitionId => GlobalId;

        /// <summary>
        /// A non-empty ValidateRemove message is thrown as a FunctionalException before anything is
        /// deleted.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        public string ValidateRemove() => ValidateDelete();

        /// <summary>How an address of this configuration looks: the first one, with no I/O type code.</summary>
        public string AsString => GetAddress(null, 0, 0, out _);

        /// <summary>The configurations of the active company standard's I/O formats, to choose from.</summary>
        public static List<IoFormatConfig> GetProcessEnties() => IoFormat.LoadAll().SelectMany(f => f.IoFormatConfigs).ToList();

        /// <summary>
        /// The new configuration is created in this configuration's Session. Copy(destination) runs
        /// only TransferFields, so the copy keeps the source's IoFormat.
        /// </summary>
        public ICopyable Copy() => Copy(new IoFormatConfig(Session));

        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (IoFormatConfig)destination, info);
            return destination;
        }

        /// <summary>
        /// The address the elements spell in their order: the code of the description, literal
        /// separators, and numbers in their radix and length. With two numbers the first is the byte
        /// and the second the bit offset, whose range gives the increment (8 without one); a single
        /// number counts bits.
        /// </summary>
        public string GetAddress(IoFormatDescription description, int byteOffset, int bitOffset, out int increment)
        {
            // Sorting first makes the output follow SequenceNumber, whatever order the collection
            // was loaded in.
            var elements = IoFormatConfigElements.OrderBy(e => e.SequenceNumber).ToList();
            // Numeric elements are those above None. Their ConfigType value doubles as the radix
            // given to Convert.ToString, which accepts only 2, 8, 10 or 16 and throws for any
            // other value.
            var numbers = elements.Where(e => e.ConfigType > IoFormatConfigType.None).ToList();
            // Example: if the last numeric element has RangeMax 7, the increment is 8; RangeMax 15
            // gives 16. With only one numeric element, or a RangeMax of 0 or less, the increment
            // is 8.
            increment = numbers.Count > 1 && numbers[numbers.Count - 1].RangeMax > 0 ? numbers[numbers.Count - 1].RangeMax + 1 : 8;
            // With two or more numeric elements, byte and bit are queued separately; with one,
            // they are combined into a single bit count. Example: byte 3 and bit 5 with one number
            // give 3 * 8 + 5 = 29. Numeric elements past the queued values print 0.
            var values = new Queue<int>(numbers.Count > 1 ? new[] { byteOffset, bitOffset } : new[] { byteOffset * increment + bitOffset });
            var address = new System.Text.StringBuilder();
            // Example: take the elements Code, a radix 10 number, separator ".", and a radix 10
            // number with RangeMax 7. With description code "I", byte 3 and bit 5, the result is
            // "I3.5".
            foreach (var e in elements)
            {
                // A null description writes no code, which AsString relies on. Separators write
                // LiteralValue unchanged. Numbers are upper-cased and left-padded with zeros to
                // Length, which pads but never truncates: 26 in radix 16 with Length 4 gives
                // "001A". A negative Length makes PadLeft throw.
                if (e.ConfigType == IoFormatConfigType.Code) address.Append(description?.Code);
                else if (e.ConfigType == IoFormatConfigType.Separator) address.Append(e.LiteralValue);
                else if (e.ConfigType > IoFormatConfigType.None)
                    address.Append(Convert.ToString(values.Count > 0 ? values.Dequeue() : 0, (int)e.ConfigType).ToUpperInvariant().PadLeft(e.Length, '0'));
            }
            return address.ToString();
        }

        IIoFormat IIoFormatConfig.IoFormat => IoFormat;
        IEnumerable<IIoFormatConfigElement> IIoFormatConfig.IoFormatConfigElements => IoFormatConfigElements;

        /// <summary>
        /// Writes the fields of copy directly, without change notifications; the owning format is
        /// mapped afterwards in ResolveReferences.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoFormatConfig)source;
            var to = (IoFormatConfig)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fEnabled = from.fEnabled;
            to.fIoFormat = from.fIoFormat;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Left null when the source had no format.
            if (fIoFormat != null) IoFormat = transferInfo.LookUpItem(fIoFormat);
        }
    }
}
