namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// The groups of the main menu that team members can have open.
    /// </summary>
    public enum MenuGroupItemType
    {
        CompanyStandard,
        Developers,
        Library,
        Project,
        ProjectView,
        Support,
        System,
        ActiveUsers,
        // The name the client's menu uses for the same group.
        Activity = ActiveUsers
    }
}
