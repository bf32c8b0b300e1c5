/*
 * Document module of one instance product; its ModuleIo is the product's cached instance wrapper
 * of the IO module linked to the definition.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Document module of an instance product, exposing its definition's document selection typicals.
    /// </summary>
    public sealed class InstanceModuleDocument : InstanceModuleBase<ModuleDocument>, IModuleDocument
    {
        public InstanceModuleDocument(ModuleDocument e, InstanceProduct x) : base(e, x) { }

        public IEnumerable<ISelectionTypicalDocument> SelectionTypicalDocuments => Definition.SelectionTypicalDocuments;
        public bool IsLinkedToIo => ModuleIo != null;
        /// <summary>
        /// Requires a non-null InstanceProduct; each read goes through the product's lookup, which
        /// hands back the same wrapper every time.
        /// </summary>
        public IModuleIo ModuleIo => InstanceProduct.GetViaCache.GetModuleIo(Definition);
        public IProduct Product => InstanceProduct;
        protected override Guid? GetProductGlobalId() => InstanceProduct?.GlobalId;
    }
}
