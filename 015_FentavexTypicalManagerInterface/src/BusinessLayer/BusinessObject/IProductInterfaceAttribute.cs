/*
 * Declares one attribute of a product interface. It points back to its interface and names its
 * attribute base by Guid, not by object reference.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProductInterfaceAttribute : IFentavexOid, ILinked, IType, ISequenceNumber
    {
        string Name { get; }
        bool Inherit { get; }
        string Description { get; }
        Guid AttributeBaseId { get; }
        IProductInterface ProductInterface { get; }
    }
}
