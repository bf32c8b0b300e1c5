/*
 * Keeps ten service dependencies as Lazy wrappers and exposes each through a private property that
 * resolves it on first use, so constructing the cache creates none of the services. The
 * constructor passes every wrapper to ArgumentGuard.CastAs, each with its own resource message,
 * and only then stores it. Alongside the services it declares list fields for attributes,
 * products, product names, IO symbolics, signal types, IO types, module documents, module
 * electricals, logicals, SCADA modules, module IOs, module products, stations and units.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal class BusinessObjectCache : IFilterFormatter
    {
        /// <summary>
        /// Each Lazy wrapper is stored as given; the service inside it is created only when the
        /// matching private property is first read.
        /// </summary>
        private readonly Lazy<IAttributeRepository> _attributeRepositoryLazy;
        private readonly Lazy<IProductService> _productServiceLazy;
        private readonly Lazy<IModuleElectricalFactory> _moduleElectricalFactoryLazy;
        private readonly Lazy<IElectricalService> _electricalServiceLazy;
        private readonly Lazy<IScadaService> _scadaServiceLazy;
        private readonly Lazy<ILogicalService> _logicalServiceLazy;
        private readonly Lazy<IIoService> _ioServiceLazy;
        private readonly Lazy<IProductCatalog> _productCatalogLazy;
        private readonly Lazy<IFilterPropertyProvider> _filterPropertyProviderLazy;
        private readonly Lazy<IModuleIoProvider> _moduleIoProviderLazy;
        /// <summary>
        /// None of these lists is assigned in the constructor, so each holds null until other code
        /// sets it; _productImages and _moduleProducts share the element type IProduct but are
        /// separate fields.
        /// </summary>
        private IList<IAttributeBase> _attributes;
        private IList<IProduct> _productImages;
        private IList<IProductName> _productNames;
        private IList<IIoSymbolic> _symbolics;
        private IList<IIoSignalType> _signalTypes;
        private IList<IIoType> _ioTypes;
        private IList<IModuleDocument> _moduleDocuments;
        private IList<IModuleElectrical> _moduleElectricals;
        private IList<IModuleLogical> _moduleLogicals;
        private IList<IModuleScada> _moduleScadas;
        private IList<IModuleIo> _moduleIos;
        private IList<IProduct> _moduleProducts;
        private IList<IIoStation> _stations;
        private IList<IIoUnitBase> _units;

        /// <summary>
        /// Reading Value creates the wrapped instance on the first access and returns that same
        /// instance on every later access, and all ten properties below work the same way.
        /// </summary>
        private IAttributeRepository _attributeRepository => _attributeRepositoryLazy.Value;

        private IProductService _productService => _productServiceLazy.Value;

        private IModuleElectricalFactory _moduleElectricalFactory => _moduleElectricalFactoryLazy.Value;

        private IElectricalService _electricalService => _electricalServiceLazy.Value;

        private IScadaService _scadaService => _scadaServiceLazy.Value;

        private ILogicalService _logicalService => _logicalServiceLazy.Value;

        private IIoService _ioService => _ioServiceLazy.Value;

        private IProductCatalog _productCatalog => _productCatalogLazy.Value;

        private IModuleIoProvider _moduleIoProvider => _moduleIoProviderLazy.Value;

        private IFilterPropertyProvider _filterPropertyProvider => _filterPropertyProviderLazy.Value;

        public BusinessObjectCache(Lazy<IAttributeRepository> attributeRepositoryLazy, Lazy<IProductService> productServiceLazy, Lazy<IModuleElectricalFactory> moduleElectricalFactoryLazy, Lazy<IElectricalService> electricalServiceLazy, Lazy<IScadaService> scadaServiceLazy, Lazy<ILogicalService> logicalServiceLazy, Lazy<IIoService> ioServiceLazy, Lazy<IProductCatalog> productCatalogLazy, Lazy<IFilterPropertyProvider> filterPropertyProviderLazy, Lazy<IModuleIoProvider> moduleIoProviderLazy)
        {
            // All ten checks run before any field is assigned, so if one of them throws, no field
            // has been set and construction stops there.
            ArgumentGuard.CastAs(attributeRepositoryLazy, ResourceStrings.GetMessage(1800));
            ArgumentGuard.CastAs(productServiceLazy, ResourceStrings.GetMessage(3665));
            ArgumentGuard.CastAs(moduleElectricalFactoryLazy, ResourceStrings.GetMessage(3710));
            ArgumentGuard.CastAs(electricalServiceLazy, ResourceStrings.GetMessage(3759));
            ArgumentGuard.CastAs(scadaServiceLazy, ResourceStrings.GetMessage(3802));
            ArgumentGuard.CastAs(logicalServiceLazy, ResourceStrings.GetMessage(3632));
            ArgumentGuard.CastAs(ioServiceLazy, ResourceStrings.GetMessage(3841));
            ArgumentGuard.CastAs(productCatalogLazy, ResourceStrings.GetMessage(1970));
            ArgumentGuard.CastAs(filterPropertyProviderLazy, ResourceStrings.GetMessage(3884));
            ArgumentGuard.CastAs(moduleIoProviderLazy, ResourceStrings.GetMessage(2015));
            // Assignment happens only after every wrapper has gone through its check; the wrapped
            // services are still not created at this point.
            _attributeRepositoryLazy = attributeRepositoryLazy;
            _productServiceLazy = productServiceLazy;
            _moduleElectricalFactoryLazy = moduleElectricalFactoryLazy;
            _electricalServiceLazy = electricalServiceLazy;
            _scadaServiceLazy = scadaServiceLazy;
            _logicalServiceLazy = logicalServiceLazy;
            _ioServiceLazy = ioServiceLazy;
            _productCatalogLazy = productCatalogLazy;
            _filterPropertyProviderLazy = filterPropertyProviderLazy;
            _moduleIoProviderLazy = moduleIoProviderLazy;
        }
    }
}
