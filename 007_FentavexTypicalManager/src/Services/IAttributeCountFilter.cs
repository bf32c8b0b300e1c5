using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Interface for filterable type
  /// </summary>
  internal interface IAttributeCountFilter : IFilterable
  {
    /// <summary>
    /// Gets the entity types that will be used in count.
    /// </summary>
    AttributeCountMainType CountType { get; }

    /// <summary>
    /// Gets which value type count will be used
    /// </summary>
    AttributeCountValueType ValueType { get; }
  }
}
