namespace Fentavex.TypicalManager.Client.Helpers
{
    /// <summary>
    /// Names of the client's texts (Properties.Resources.GetString) that the helpers ask for.
    /// </summary>
    internal static class ResourceId
    {
        internal const string Caption_Configuration = nameof(Caption_Configuration);
        internal const string Row_Status_Tool_Tip_Text_Child_Configuration_Invalid = nameof(Row_Status_Tool_Tip_Text_Child_Configuration_Invalid);
        internal const string Row_Status_Tool_Tip_Text_Configuration_Invalid = nameof(Row_Status_Tool_Tip_Text_Configuration_Invalid);
        internal const string Row_Status_Tool_Tip_Text_Configuration_Valid = nameof(Row_Status_Tool_Tip_Text_Configuration_Valid);
        internal const string Row_Status_Tool_Tip_Text_NoProduct = nameof(Row_Status_Tool_Tip_Text_NoProduct);
    }
}
