using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The value of a typical's variable for a selected typical: an attribute variable takes the value of the product's
    /// attribute of that name, every variable falls back to its default.
    /// </summary>
    internal sealed class MasterTypicalVariableValueProvider : ITypicalValueResolver
    {
        public string ResolveVariableValue(ISelectionTypicalBase selectionTypical, ITypicalVariable typicalVariable)
        {
            if (typicalVariable == null) return null;
            var attribute = typicalVariable.Type == VariableTypes.Attribute
                ? selectionTypical?.Product?.Attributes.FirstOrDefault(a => a.Name == typicalVariable.Name) : null;
            return attribute != null ? AttributeValueAccess.GetValueAsText(attribute) : typicalVariable.Default;
        }
    }
}
