namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// ValueSet marks an attribute that implements IAttributeValueSet.
    /// </summary>
    public enum AttributeType
    {
        Single = 0,
        ValueSet
    }
}
