/*
 * Logical module contract: an IModuleSoftware with ILinkedIO that lists its
 * ISelectionTypicalLogical entries.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IModuleLogical : ILinkedIO, IModuleSoftware
    {
        IEnumerable<ISelectionTypicalLogical> SelectionTypicalLogicals { get; }
    }
}
