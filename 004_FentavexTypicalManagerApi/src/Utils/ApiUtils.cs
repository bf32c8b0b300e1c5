/*
 * Holds the numeric identifiers of the API functions, starting at 2000.
 */
namespace Fentavex.TypicalManager.Api.Utils
{
    public class ApiUtils
    {
        public enum ApiFunctions
        {
            None = 2000,
            AutoCadHelp = 2001,
            SynchronizeToTypicalManager = 2002,
        }
    }
}
