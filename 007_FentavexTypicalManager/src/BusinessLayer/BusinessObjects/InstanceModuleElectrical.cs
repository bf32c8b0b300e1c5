/*
 * Electrical module of one instance product, built with or without existing data, that resolves
 * its IO link through the product's lookup so repeated reads share one wrapper.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Electrical module of an instance product, exposing its definition's electrical selection typicals.
    /// </summary>
    public sealed class InstanceModuleElectrical : InstanceModuleBase<ModuleElectrical>, IModuleElectrical
    {
        public InstanceModuleElectrical(ModuleElectrical e, InstanceProduct x) : base(e, x) { }
        public InstanceModuleElectrical(ModuleElectrical e, IFentavexGuid dataEntity, InstanceProduct x) : base(e, dataEntity, x) { }

        public IEnumerable<ISelectionTypicalElectrical> SelectionTypicalElectricals => Definition.SelectionTypicalElectricals;
        public IPanel Panel => Definition.Panel;
        public bool IsLinkedToIo => ModuleIo != null;
        /// <summary>
        /// Requires a non-null InstanceProduct; IsLinkedToIo is true exactly when this lookup
        /// returns a linked IO module.
        /// </summary>
        public IModuleIo ModuleIo => InstanceProduct.GetViaCache.GetModuleIo(Definition);
        public IProduct Product => InstanceProduct;
        protected override Guid? GetProductGlobalId() => InstanceProduct?.GlobalId;
    }
}
