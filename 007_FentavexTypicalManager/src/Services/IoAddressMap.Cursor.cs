using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    public partial class IoAddressMap
    {
        /// <summary>
        /// Records the last address and the size of the IO type; the type's cursor starts there.
        /// </summary>
        public void SetLast(IoType ioType, long address, long size)
        {
            m_IoMap[Key(ioType)] = new AddressRange(address, size);
        }

        /// <summary>
        /// The byte and bit offset at which the next channel of the IO type is addressed; a type not met before
        /// starts at zero.
        /// </summary>
        public void Increment(IoType ioType, out int byteOffset, out int bitOffset)
        {
            if (!m_IoMap.TryGetValue(Key(ioType), out var range))
                m_IoMap[Key(ioType)] = range = new AddressRange(0, 0);
            byteOffset = (int)range.Address;
            bitOffset = (int)range.Bits;
        }

        /// <summary>
        /// Moves the cursor of the IO type past the channel just addressed.
        /// </summary>
        public void SetCursor(IoType ioType, int byteOffset, int bitOffset)
        {
            SetLast(ioType, byteOffset, bitOffset);
        }

        private static string Key(IoType ioType) => ioType.Name ?? string.Empty;
    }
}
