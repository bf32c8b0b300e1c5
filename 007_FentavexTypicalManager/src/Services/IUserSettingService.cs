/*
 * Declares storing and reading of user settings by key, owner and form name; the writes take no
 * user argument while the reads take one, and reads return either one setting or all that match.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The user's stored settings, by key, owner and form.
    /// </summary>
    public interface IUserSettingService
    {
        void StoreTextSetting(string key, string value, string owner, string formName);

        void SetUserSetting(string key, string value, string owner, string formName);

        UserSetting GetUserSetting(string key, string owner, string user, string formName);

        IEnumerable<UserSetting> GetUserSettings(string key, string owner, string user, string formName);
    }
}
