/*
 * Declares a product interface definition owned by a company standard, sorted into group and
 * subgroup, with an enabled flag and its list of attributes.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProductInterface : IFentavexOid, ILinked, IType, ILinkedOwner, ISequenceNumber
    {
        string Name { get; }
        string Description { get; }
        string Group { get; }
        string SubGroup { get; }
        bool Enabled { get; }
        ICompanyStandard CompanyStandard { get; }
        /// <summary>
        /// Each attribute refers back to this interface through
        /// IProductInterfaceAttribute.ProductInterface.
        /// </summary>
        IEnumerable<IProductInterfaceAttribute> ProductInterfaceAttributes { get; }
    }
}
