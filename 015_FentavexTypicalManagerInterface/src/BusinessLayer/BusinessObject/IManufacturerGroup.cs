/*
 * Removable manufacturer group with a name, a description, value-set config attributes and a
 * company standard; manufacturers join it through IManufacturerGroupLink objects, each naming one
 * manufacturer and one group.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IManufacturerGroup : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, IRemovable, ILinked
    {
        string Name { get; }
        string Description { get; }

        IEnumerable<IValueSetConfigAttribute> ValueSetConfigAttributes { get; }
        IEnumerable<IManufacturerGroupLink> ManufacturerGroupLinks { get; }
        ICompanyStandard CompanyStandard { get; }
    }
}
