/*
 * Caches, per instance product, one wrapper for each definition module it is asked about. IO,
 * logical and SCADA modules are wrapped; any other module is stored and returned as the definition
 * itself. Link queries unwrap an instance IO module back to its definition before comparing module
 * links against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public partial class InstanceProduct
    {
        private InstanceProductLookup fLookup;

        /// <summary>The instance modules and links of this product, made once and kept.</summary>
        internal InstanceProductLookup GetViaCache => fLookup ??= new InstanceProductLookup(this);
    }

    /// <summary>
    /// Finds the modules of an instance product that belong to a definition, wrapping each definition module once.
    /// </summary>
    internal sealed class InstanceProductLookup
    {
        private readonly InstanceProduct fProduct;
        private readonly Dictionary<ModuleBase, IModuleBase> fModules = new Dictionary<ModuleBase, IModuleBase>();

        internal InstanceProductLookup(InstanceProduct product) => fProduct = product;

        /// <summary>
        /// An attribute of a module yields that module's cached wrapper; an attribute whose module
        /// is not a ModuleBase belongs to the product itself.
        /// </summary>
        public IModuleBase GetModuleOf(AttributeBase attribute) => attribute.Module is ModuleBase module ? Wrap(module) : fProduct;

        public IAttributeRelation GetAttributeRelationValue(AttributeBase attribute) => ((IAttributeBase)attribute).AttributeRelationValue;

        /// <summary>
        /// Only ModuleIo definitions are wrapped; any other IModuleIo value, including null, is
        /// returned unchanged.
        /// </summary>
        public IModuleIo GetModuleIo(ILinkedIO linked) => linked.ModuleIo is ModuleIo moduleIo ? (IModuleIo)Wrap(moduleIo) : linked.ModuleIo;

        public IEnumerable<IModuleElectrical> GetModuleElectricals(IModuleIo moduleIo) => LinkedTo(fProduct.ModuleElectricals, moduleIo);

        public IEnumerable<IModuleSoftware> GetModuleSoftwares(IModuleIo moduleIo) =>
            LinkedTo(fProduct.ModuleLogicals.Cast<IModuleSoftware>().Concat(fProduct.ModuleScadas), moduleIo).Select(m => (IModuleSoftware)Wrap((ModuleBase)m));

        public IEnumerable<IModuleDocument> GetModuleDocuments(IModuleIo moduleIo) => LinkedTo(fProduct.ModuleDocuments, moduleIo);

        public IEnumerable<ISelectionTypicalLogical> GetSelectionTypicalLogicals(Guid instanceId, ModuleLogical module) => module.SelectionTypicalLogicals;

        public IEnumerable<ISelectionTypicalScada> GetSelectionTypicalScadas(Guid instanceId, ModuleScada module) => module.SelectionTypicalScadas;

        private static IEnumerable<T> LinkedTo<T>(IEnumerable<T> modules, IModuleIo moduleIo)
        {
            var definition = moduleIo is InstanceModuleIo instance ? instance.Definition : moduleIo;
            // The comparison is by reference, and ToList evaluates the filter at once. Example:
            // for an InstanceModuleIo wrapping definition D, a module is kept only when its
            // ModuleIo is D itself.
            return modules.Where(m => m is ILinkedIO linked && linked.ModuleIo == definition).ToList();
        }

        private IModuleBase Wrap(ModuleBase module)
        {
            // Keyed by the definition object, so a second request for the same module returns the
            // first wrapper.
            if (fModules.TryGetValue(module, out var wrapped)) return wrapped;
            wrapped = module switch
            {
                ModuleIo moduleIo => new InstanceModuleIo(moduleIo, fProduct),
                ModuleLogical logical => new InstanceModuleLogical(logical, fProduct),
                ModuleScada scada => new InstanceModuleScada(scada, fProduct),
                _ => module
            };
            return fModules[module] = wrapped;
        }
    }
}
