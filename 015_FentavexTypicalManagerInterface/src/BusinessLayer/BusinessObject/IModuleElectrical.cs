/*
 * Electrical module built on IModuleBase, ILinkedIO and IProductRelatable, with a panel reference
 * and its ISelectionTypicalElectrical entries; IIoModuleBase exposes these modules.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IModuleElectrical : ILinkedIO, IModuleBase, IProductRelatable
    {
        IPanel Panel { get; }
        IEnumerable<ISelectionTypicalElectrical> SelectionTypicalElectricals { get; }
    }
}
