namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// The level at which a setting or action applies.
    /// </summary>
    public enum ApplicationLevel
    {
        Library,
        Project,
        SystemOptions,
        Manager,
        /// <summary>
        /// The screens that belong to no other level (the general menu items).
        /// </summary>
        ClientSpecific,
        /// <summary>
        /// The user's level at which the value-set viewer shows every manufacturer's columns.
        /// </summary>
        Client,
        /// <summary>
        /// The user level that shows the extended fields.
        /// </summary>
        Extended
    }
}
