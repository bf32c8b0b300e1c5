namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Yes is 0, so an unset field means deletion is allowed.
    /// </summary>
    public enum CanDelete
    {
        Yes = 0,
        Cascading = 1,
        No = 2,
        // Deletion is allowed once the product configurations that use the items are changed; with locking, when
        // those configurations are locked.
        YesWithConfiguration = 3,
        YesWithConfigurationButLocking = 4,
        // The items are in use; they may be deleted once the user confirms the listed usages.
        WithFurtherActionsAllowed = 5
    }
}
