/*
 * Declares a product as the hub that ties a panel and an IO module library to the electrical,
 * document, logical, SCADA and IO modules built for it. It also carries its product interface
 * selections, attribute relations, structure entry and configuration. Every member is get-only, so
 * this contract offers no way to change a product.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProduct : IModuleBase, IType, ISelectable, ILinkedOwner, ISequenceNumber, IAttributeContainer
    {
        string Id { get; }
        string DescriptionAsPath { get; }
        string IdAsPath { get; }
        bool IsSpare { get; }
        IPanel Panel { get; }
        IIoModuleLibrary IoModuleLibrary { get; }
        IEnumerable<IAttributeRelation> AttributeRelations { get; }
        IEnumerable<IModuleElectrical> ModuleElectricals { get; }
        IEnumerable<IModuleDocument> ModuleDocuments { get; }
        IEnumerable<IModuleLogical> ModuleLogicals { get; }
        IEnumerable<IModuleScada> ModuleScadas { get; }
        IEnumerable<IModuleIo> ModuleIos { get; }
        IEnumerable<ISelectionProductInterface> SelectionProductInterfaces { get; }
        /// <summary>
        /// Links the product to its structure entry, which points back to a product through
        /// IProductRelatable.
        /// </summary>
        IProductStructureBase ProductStructureBase { get; }
        IProductConfiguration ProductConfiguration { get; }
    }
}
