namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    /// <summary>
    /// One imported user: how many settings the file had and how many were imported.
    /// </summary>
    public class UserImportDto
    {
        public string Username { get; set; }
        public int SettingCount { get; set; }
        public int ImportedSettingCount { get; set; }
    }
}
