namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    /// <summary>
    /// A variant or a variant option of the migration; the key of its configuration element.
    /// </summary>
    public interface IVariantBaseME : IMigrationEntityBase
    {
    }
}
