/*
 * Declares an attribute value inside a product interface selection. It can inherit from a source
 * attribute selection, reports whether it is editable, and exposes the source value and related
 * attribute.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionProductInterfaceAttribute : IFentavexBase, ILinked, IType, ISelectable, ISequenceNumber, IAttributeRelatable, IAttributeValue
    {
        /// <summary>
        /// Inherit is settable here but get-only on IProductInterfaceAttribute.
        /// </summary>
        bool Inherit { get; set; }
        bool IsRoot { get; }
        Guid DefinitionId { get; }
        Guid ProductInterfaceAttributeId { get; }
        /// <summary>
        /// SourceValue is an untyped object, next to the value members inherited from
        /// IAttributeValue.
        /// </summary>
        object SourceValue { get; }
        bool IsEditable { get; }
        ISelectionProductInterface SelectionProductInterface { get; }
        ISelectionProductInterfaceAttribute Source { get; }
        IAttributeBase AttributeRelationSourceAttribute { get; }
        string Description { get; }
        IProduct Product { get; }
    }
}
