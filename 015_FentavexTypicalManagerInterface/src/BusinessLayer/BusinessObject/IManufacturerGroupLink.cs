/*
 * Link object pairing one IManufacturer with one IManufacturerGroup, listed from both sides
 * through GroupLinks and ManufacturerGroupLinks.
 */
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IManufacturerGroupLink : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinked
    {
        IManufacturer Manufacturer { get; }
        IManufacturerGroup ManufacturerGroup { get; }
    }
}
