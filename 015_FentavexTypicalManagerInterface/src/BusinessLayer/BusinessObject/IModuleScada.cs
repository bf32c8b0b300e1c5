/*
 * Declares a software module that is also linked to IO and lists its SCADA typical selections as a
 * read-only sequence.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IModuleScada : IModuleSoftware, ILinkedIO
    {
        IEnumerable<ISelectionTypicalScada> SelectionTypicalScadas { get; }
    }
}
