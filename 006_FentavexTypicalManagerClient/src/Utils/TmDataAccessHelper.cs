namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Data the program keeps for its whole run.
    /// </summary>
    public static class TmDataAccessHelper
    {
        public static DataCache Cache { get; } = new DataCache();

        public class DataCache
        {
            public GlobalSettings GlobalData { get; } = new GlobalSettings();
        }

        /// <summary>
        /// The user's choice about the improvement program: whether it may be changed, and whether logs are sent.
        /// </summary>
        public class GlobalSettings
        {
            public bool AllowChangeParticipationInProgram { get; set; }

            public bool AllowSendLog { get; set; }
        }
    }
}
