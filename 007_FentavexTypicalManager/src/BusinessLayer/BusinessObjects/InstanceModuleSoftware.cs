/*
 * Shared base for software modules of a product instance. It finds the linked IO module in the
 * product's cache through the definition, and it clears its selection whenever the selected state
 * changes.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class InstanceModuleSoftware<TDefinition> : InstanceModuleBase<TDefinition>, IModuleSoftware
        where TDefinition : ModuleSoftware
    {
        protected InstanceModuleSoftware (TDefinition e, InstanceProduct x) : base (e, x) { }
        protected abstract IEnumerable<ISelectionTypicalSoftware> SelectionTypicalSoftwares { get; }

        #region Non-Generic
        /// <summary>
        /// The module counts as linked when the cache lookup below finds an IO module.
        /// </summary>
        public bool IsLinkedToIo => ModuleIo != null;
        public IModuleIo ModuleIo => InstanceProduct.GetViaCache.GetModuleIo ((ILinkedIO)Definition);
        public IProduct Product => InstanceProduct;
        #endregion
        public override void SelectedChanged (bool e) => this.EnsureSelectionCleared ();
        protected override Guid? GetProductGlobalId ()
        {
            // Returns null when there is no instance product.
            return InstanceProduct?.GlobalId;
        }
    }
}
