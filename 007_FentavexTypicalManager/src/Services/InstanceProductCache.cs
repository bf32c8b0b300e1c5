/*
 * Holds Guid-keyed lookup tables for one instance product: attribute lists, electrical, logical,
 * SCADA and document selections, product interface attributes, modules, module attributes and
 * created interfaces. The constructor keeps the product and enters it in the module table under
 * its definition's GlobalId, so that table holds one entry from the start. The readonly tables
 * exist from construction on, while the per-discipline module tables and module lists start as
 * null.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    internal class InstanceProductCache
    {
        /// <summary>
        /// Each readonly table is created with the object and cannot be replaced, so it is never
        /// null; only its entries change.
        /// </summary>
        [NotNull] private readonly Dictionary<Guid, IEnumerable<IAttributeBase>> _attributeCache = new Dictionary<Guid, IEnumerable<IAttributeBase>>();
        [NotNull] private readonly Dictionary<Guid, IEnumerable<ISelectionTypicalElectrical>> _electricalCache = new Dictionary<Guid, IEnumerable<ISelectionTypicalElectrical>>();
        [NotNull] private readonly Dictionary<Guid, IEnumerable<ISelectionTypicalLogical>> _logicalCache = new Dictionary<Guid, IEnumerable<ISelectionTypicalLogical>>();
        [NotNull] private readonly Dictionary<Guid, IEnumerable<ISelectionTypicalScada>> _scadaCache = new Dictionary<Guid, IEnumerable<ISelectionTypicalScada>>();
        [NotNull] private readonly Dictionary<Guid, IEnumerable<ISelectionTypicalDocument>> _documentCache = new Dictionary<Guid, IEnumerable<ISelectionTypicalDocument>>();
        [NotNull] private readonly Dictionary<Guid, IEnumerable<ISelectionProductInterfaceAttribute>> _interfaceAttributeCache = new Dictionary<Guid, IEnumerable<ISelectionProductInterfaceAttribute>>();
        [NotNull] private readonly Dictionary<Guid, IModuleBase> _ModuleCache = new Dictionary<Guid, IModuleBase>();
        [NotNull] private readonly Dictionary<Guid, IAttributeBase> _ModuleAttributesCache = new Dictionary<Guid, IAttributeBase>();
        [NotNull] private readonly Dictionary<Guid, InstanceSelectionProductInterface> _CreateModuleCache = new Dictionary<Guid, InstanceSelectionProductInterface>();

        /// <summary>
        /// These fields are not readonly and start as null, so any reader has to treat null as not
        /// yet loaded.
        /// </summary>
        private Dictionary<Guid, IModuleElectrical> _electricalModuleCache;
        private Dictionary<Guid, IModuleDocument> _documentModuleCache;
        private Dictionary<Guid, IModuleLogical> _logicalModuleCache;
        private Dictionary<Guid, IModuleScada> _scadaModuleCache;
        private IEnumerable<IModuleElectrical> _electricalModules;
        private IEnumerable<IModuleLogical> _logicalModules;
        private IEnumerable<IModuleScada> _scadaModules;
        private IEnumerable<IModuleIo> _ioModules;
        private IEnumerable<IModuleDocument> _documentModules;

        /// <summary>
        /// The product passed to the constructor; it is the same object entered in the module
        /// table.
        /// </summary>
        [NotNull] private InstanceProduct InstanceProduct { get; }

        internal InstanceProductCache([NotNull] InstanceProduct instanceProduct)
        {
            var typedInstanceProduct = ArgumentGuard.CastAs<InstanceProduct>(instanceProduct, nameof(instanceProduct));
            InstanceProduct = instanceProduct;

            // The module table is fresh here, so Add cannot hit a duplicate key; a lookup by the
            // definition's GlobalId then yields this product.
            _ModuleCache.Add(instanceProduct.Definition.GlobalId, instanceProduct);
        }

        #region OverrideAttributes

        private IEnumerable<IInstanceProductInterface> _createModuleOverride;
        private IEnumerable<AttributeRelation> _moduleOverride;

        #endregion
    }
}
