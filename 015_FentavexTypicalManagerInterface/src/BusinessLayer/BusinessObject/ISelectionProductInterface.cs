/*
 * Declares a product interface selected for a product. It links the product to the interface
 * definition, carries an editable function match and tag id, and holds the attribute selections.
 * Selections form a source and target chain: SourceSelectionProductInterface can be set, and
 * TargetSelectionProductInterfaces lists the targets.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionProductInterface : IFentavexBase, IType, ISelectable, ILinkSelectionProductInterfaceToProductDto, ILinked, ISequenceNumber, ILinkFentavexBaseToProductDto, ILinkedOwner
    {
        bool IsRoot { get; }
        string FunctionMatch { get; set; }
        string TagId { get; set; }
        string Description { get; }
        string Group { get; }
        string SubGroup { get; }
        /// <summary>
        /// The interface Guid is kept next to the ProductInterface object reference.
        /// </summary>
        Guid ProductInterfaceId { get; }
        Guid GlobalId { get; }
        IProduct Product { get; }
        IProductInterface ProductInterface { get; }
        /// <summary>
        /// This is the only settable reference in this contract, because
        /// TargetSelectionProductInterfaces has no setter.
        /// </summary>
        ISelectionProductInterface SourceSelectionProductInterface { get; set; }
        IEnumerable<ISelectionProductInterface> TargetSelectionProductInterfaces { get; }
        IEnumerable<ISelectionProductInterfaceAttribute> SelectionProductInterfaceAttributes { get; }
    }
}
