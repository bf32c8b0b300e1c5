/*
 * Logical software module of a product instance: its selection entries come from the product's
 * cache by GlobalId and definition, and it passes them to the base class as its software
 * selections.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class InstanceModuleLogical : InstanceModuleSoftware<ModuleLogical>, IModuleLogical
    {
        public InstanceModuleLogical (ModuleLogical e, InstanceProduct x) : base (e, x)  { }

        public IEnumerable<ISelectionTypicalLogical> SelectionTypicalLogicals => InstanceProduct.GetViaCache.GetSelectionTypicalLogicals (GlobalId, Definition);
        protected override IEnumerable<ISelectionTypicalSoftware> SelectionTypicalSoftwares => SelectionTypicalLogicals;
    }
}
