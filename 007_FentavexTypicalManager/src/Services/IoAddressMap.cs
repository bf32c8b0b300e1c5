using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;


namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Gets the next IoLine address.
    /// </summary>
    public partial class IoAddressMap
    {
        /// <summary>
        /// Keyed by a string per IO type; the initial capacity of 20 only presizes the dictionary
        /// and is not a limit.
        /// </summary>
        private readonly Dictionary<string, AddressRange> m_IoMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="IoAddressMap"/> class.
        /// </summary>
        public IoAddressMap() => m_IoMap = new Dictionary<string, AddressRange>(20);

        /// <summary>
        /// Initializes a new instance of the <see cref="IoAddressMap"/> class.
        /// </summary>
        /// <param name="ioTypes"></param>
        /// <param name="ioFormat"></param>
        public IoAddressMap(XPCollection<IoType> ioTypes, IoFormat ioFormat)
            : this()
        {
            // Each IO type starts with last address 0 and size 0 until SetLast records real
            // values.
            foreach (var ioType in ioTypes)
                SetLast(ioType, 0, 0);
            IoFormat = ioFormat;
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>
        /// The format.
        /// </value>
        public IoFormat IoFormat { get; set; }

        /// <summary>
        /// Holds the last address handed out for one IO type along with that type's size in bits.
        /// </summary>
        private class AddressRange
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="AddressRange"/> class.
            /// </summary>
            /// <param name="address"> Last address </param>
            /// <param name="type"> type size </param>
            public AddressRange(long address, long type)
            {
                Address = address;
                Bits = type;
            }

            /// <summary>
            /// Gets the last used address.
            /// </summary>
            /// <value>
            /// The address.
            /// </value>
            public long Address { get; internal set; }

            /// <summary>
            /// Gets the size of the IoType.
            /// </summary>
            /// <value>
            /// The size of the type.
            /// </value>
            public long Bits { get; internal set; }
        }
    }
}
