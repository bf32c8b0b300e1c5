namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Names of the user settings the engineering screen keeps.
    /// </summary>
    internal static class DefaultUserSettingKeys
    {
        internal const string SelectedEngineeringTab = "SelectedEngineeringTab";
        internal const string SelectedEngineeringShowAllColumnsKey = "SelectedEngineeringShowAllColumns";
        internal const string SelectedEngineeringShowAllRowsKey = "SelectedEngineeringShowAllRows";
        internal const string SelectedAttributeFilter = "SelectedAttributeFilter";
    }
}
