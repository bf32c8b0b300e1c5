/*
 * Declares a view element contract exposing only its read-only attribute.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductConfigurationProjectViewElement
    {
        IAttributeBase Attribute { get; }
    }
}
