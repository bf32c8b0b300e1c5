using Fentavex.TypicalManager.Client.Components.ExpressionEditor;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Makes the expression editor for an attribute definition, or for attribute values of an owner.
    /// </summary>
    public interface IAttributeExpressionEditorController
    {
        AttributeExpressionEditorView GetExpressionEditorView(IAttributeDefinitionBase attribute);
        AttributeExpressionEditorView GetExpressionEditorView(IAttributeFormInfoValuesDto attributeValues, ILinkedOwner owner);
    }
}
