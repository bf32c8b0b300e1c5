/*
 * Manufacturer contract with a name, a company standard and a definition Guid, joined to
 * manufacturer groups through IManufacturerGroupLink objects rather than a direct collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IManufacturer : ILinked, ISequenceNumber, IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType
    {
        string Name { get; }
        ICompanyStandard CompanyStandard { get; }
        Guid DefinitionId { get; }

        IEnumerable<IManufacturerGroupLink> GroupLinks { get; }
    }
}
