/*
 * Read-only base for location formats, giving a name, a description and an enabled flag;
 * ILocationFormatElectrical builds on it.
 */
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatBase : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        string Name { get; }
        string Description { get; }
        bool Enabled { get; }
    }
}
