/*
 * Tree-shaped product contract: Parent, RootProduct, IsRoot and Children link nodes to each other,
 * while ProductDefinition, ProductConfiguration, CompanyStandard and Owner attach related objects.
 * Reload and the OnFentavexBaseDeleted event are the only members that are not getters.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILibraryProduct : IProductStructureBase, ILinkedOwner, IProductRelatable
    {
        event EventHandler OnFentavexBaseDeleted;

        bool IsRoot { get; }
        int ChildId { get; }
        ILibraryProduct Parent { get; }
        ILibraryProduct RootProduct { get; }
        IProduct ProductDefinition { get; }
        Guid RootLibraryId { get; }
        IProductConfiguration ProductConfiguration { get; }
        IEnumerable<ILibraryProduct> Children { get; }
        void Reload();

        ICompanyStandard CompanyStandard { get; }
        bool InUse { get; }

        ILinkedOwner Owner { get; }
    }
}
