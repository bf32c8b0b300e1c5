namespace Fentavex.TypicalManager.Interface.BusinessLayer.Attribute
{
    /// <summary>
    /// An attribute of type ValueSet: its value comes from the value set item of its product.
    /// </summary>
    public interface IAttributeValueSet : IAttributeBase
    {
        /// <summary>
        /// The product's value set item differs from the default one.
        /// </summary>
        bool AttributeChangedDefaultProductValueSetItem { get; }
    }
}
