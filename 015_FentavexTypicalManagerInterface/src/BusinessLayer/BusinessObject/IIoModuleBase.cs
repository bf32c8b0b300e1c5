/*
 * Shared base for I/O module contracts, exposing a name, a description and an in-use flag
 * alongside both a single IModuleElectrical and an enumerable of them; IIoModuleLibrary extends
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoModuleBase : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        string Name { get; }
        string Description { get; }
        bool InUse { get; }
        IModuleElectrical ModuleElectrical { get; }
        IEnumerable<IModuleElectrical> ModuleElectricals { get; }
    }
}
