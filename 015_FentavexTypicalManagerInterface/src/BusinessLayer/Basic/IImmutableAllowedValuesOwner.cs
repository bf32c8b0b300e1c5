namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    /// <summary>
    /// Marks an owner whose allowed values cannot be changed.
    /// </summary>
    public interface IImmutableAllowedValuesOwner
    {
    }
}
