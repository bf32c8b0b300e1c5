namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The detail forms that open from a library list, tagged with their function.
    /// </summary>
    internal enum SelectedForm
    {
        ValueSetConfigDetail = TmFunctions.Library_Maintenance_ValueSetConfig
    }
}
