/*
 * SCADA software module of a product instance: it looks up its selection entries in the product's
 * cache by GlobalId and definition, and hands them to the base class.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class InstanceModuleScada : InstanceModuleSoftware<ModuleScada>, IModuleScada
    {
        public InstanceModuleScada (ModuleScada e, InstanceProduct x) : base (e, x) { }
        public IEnumerable<ISelectionTypicalScada> SelectionTypicalScadas => InstanceProduct.GetViaCache.GetSelectionTypicalScadas (GlobalId, Definition);
        protected override IEnumerable<ISelectionTypicalSoftware> SelectionTypicalSoftwares => SelectionTypicalScadas;
    }
}
