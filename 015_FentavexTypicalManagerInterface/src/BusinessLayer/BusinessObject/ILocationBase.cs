/*
 * Base location contract with a description and a deleted flag; Name is the only member callers
 * can set.
 */
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationBase : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinkedOwner
    {
        string Name { get; set; }
        string Description { get; }
        bool IsDeleted { get; }
    }
}
