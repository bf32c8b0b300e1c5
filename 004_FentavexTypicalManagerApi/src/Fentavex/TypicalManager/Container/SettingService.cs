using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Container
{
    /// <summary>
    /// The user settings of a form as the older API reads them: each stored setting as its name and value.
    /// </summary>
    public class SettingService
    {
        private static IUserSettingService Settings => ServiceLocator.Resolve<IUserSettingService>();

        public void SetUserSetting(string key, string value, string owner, string formName) => Settings.SetUserSetting(key, value, owner, formName);

        public IEnumerable<KeyValuePair<string, object>> GetUserSettings(string key, string owner, string user, string formName)
            => Settings.GetUserSettings(key, owner, user, formName).Select(s => new KeyValuePair<string, object>(s.Name, s.Data));
    }
}
