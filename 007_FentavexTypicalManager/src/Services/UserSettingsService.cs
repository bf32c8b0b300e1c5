/*
 * Declares the user settings store as a TypicalServiceBase whose constructor adds nothing to base
 * construction.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class UserSettingsService : TypicalServiceBase, IUserSettingsStore
    {
        #region constructor
        public UserSettingsService()
        {
        }
        #endregion constructor
    }
}
