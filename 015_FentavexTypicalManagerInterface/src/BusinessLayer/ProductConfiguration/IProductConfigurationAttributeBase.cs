/*
 * A configuration attribute that is an IAttributeBase and also exposes the IAttributeBase that
 * defines it.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationAttributeBase : IAttributeBase
    {
        IAttributeBase Definition
        { get; }
    }
}
