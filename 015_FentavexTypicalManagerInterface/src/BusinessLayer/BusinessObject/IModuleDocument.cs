/*
 * Document module combining IModuleBase with ILinkedIO and IProductRelatable, listing its
 * ISelectionTypicalDocument entries.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IModuleDocument : ILinkedIO, IModuleBase, IProductRelatable
    {
        IEnumerable<ISelectionTypicalDocument> SelectionTypicalDocuments { get; }
    }
}
