using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    // The members of the module I/O rules: which collection of the I/O module holds the links, and how
    // a change is passed on to the master product's module of the same key (the base calls the
    // link-side method on a change and the other on a removal).
    internal partial class ModuleDocumentRule
    {
        protected override XPBaseCollection GetChildCollection(ModuleIo module) => module.ModuleDocuments;

        protected override ModuleIo GetOwner22222222(ModuleDocument link) => link.ModuleIo;

        protected override void RemoveLinkedProduct(ModuleIo module, Product product, ModuleDocument linked)
            => ModuleIoPassOn.Set(product.ModuleDocuments, linked, module, (m, io) => m.ModuleIo = io);

        protected override void ConnectItemToModuleOfProduct(ModuleIo module, Product product, ModuleDocument linked)
            => ModuleIoPassOn.Set(product.ModuleDocuments, linked, null, (m, io) => m.ModuleIo = io);
    }

    internal partial class ModuleElectricalRule
    {
        protected override XPBaseCollection GetChildCollection(ModuleIo module) => module.ModuleElectricals;

        protected override ModuleIo GetOwner22222222(ModuleElectrical link) => link.ModuleIo;

        protected override void RemoveLinkedProduct(ModuleIo module, Product product, ModuleElectrical linked)
            => ModuleIoPassOn.Set(product.ModuleElectricals, linked, module, (m, io) => m.ModuleIo = io);

        protected override void ConnectItemToModuleOfProduct(ModuleIo module, Product product, ModuleElectrical linked)
            => ModuleIoPassOn.Set(product.ModuleElectricals, linked, null, (m, io) => m.ModuleIo = io);
    }

    internal partial class ModuleSoftwareRule
    {
        protected override XPBaseCollection GetChildCollection(ModuleIo module) => module.ModuleSoftwares;

        protected override ModuleIo GetOwner22222222(ModuleSoftware link) => link.ModuleIo;

        protected override void RemoveLinkedProduct(ModuleIo module, Product product, ModuleSoftware linked)
            => ModuleIoPassOn.Set(product.ModuleLogicals.Concat<ModuleSoftware>(product.ModuleScadas), linked, module, (m, io) => m.AttachToModuleIo(io));

        protected override void ConnectItemToModuleOfProduct(ModuleIo module, Product product, ModuleSoftware linked)
            => ModuleIoPassOn.Set(product.ModuleLogicals.Concat<ModuleSoftware>(product.ModuleScadas), linked, null, (m, io) => m.AttachToModuleIo(io));
    }

    internal static class ModuleIoPassOn
    {
        /// <summary>
        /// Sets the I/O module of the product's module that has the linked module's key.
        /// </summary>
        public static void Set<T>(IEnumerable<T> modules, T linked, ModuleIo module, System.Action<T, ModuleIo> set) where T : ModuleBase
        {
            var match = modules.FirstOrDefault(m => m.ModuleKey == linked.ModuleKey);
            if (match != null) set(match, module);
        }
    }
}
