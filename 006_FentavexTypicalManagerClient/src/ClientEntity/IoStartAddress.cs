/*
 * Holds an I/O start address as a mutable record. It has a name, a description, a numeric start
 * address and its I/O type, all set by the constructor and writable afterwards.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    public class IoStartAddress
    {
        public IoStartAddress(string name, string description, long startAddress, IIoType ioType)
        {
            Name = name;
            Description = description;
            StartAddress = startAddress;
            IoType = ioType;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public long StartAddress { get; set; }
        public IIoType IoType { get; set; }
    }
}
