/*
 * Stores named text settings as UserSetting objects in the shared unit of work. Lookups match
 * name, form and control in the database criteria, then filter by user name in memory. Storing
 * updates the first match or creates a new object. Committing is left to whoever owns the unit of
 * work.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Services.Singleton;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.BusinessLayer.Services
{
    /// <summary>
    /// Text settings of a form (name, form, owning control) in the connected database; a user name narrows the search.
    /// </summary>
    public class UserSettingService : IUserSettingService
    {
        public void StoreTextSetting(string key, string value, string owner, string formName) => SetUserSetting(key, value, owner, formName);

        public void SetUserSetting(string key, string value, string owner, string formName)
        {
            // A null user matches any user's setting, so an existing setting for this key, form
            // and control is updated whichever user owns it.
            var setting = GetUserSetting(key, owner, null, formName)
                          ?? new UserSetting(Singleton<BusinessSingleService>.Instance.Data.UnitOfWork) { Name = key, Control = owner, Form = formName };
            setting.Data = value;
        }

        public UserSetting GetUserSetting(string key, string owner, string user, string formName) => GetUserSettings(key, owner, user, formName).FirstOrDefault();

        public IEnumerable<UserSetting> GetUserSettings(string key, string owner, string user, string formName)
        {
            var criteria = CriteriaOperator.Parse("Name = ? And Form = ? And Control = ?", key, formName, owner);
            // InTransaction also evaluates uncommitted objects of this unit of work, so a second
            // store before commit finds the first. A setting with no user only matches a null
            // user.
            return new XPCollection<UserSetting>(PersistentCriteriaEvaluationBehavior.InTransaction, Singleton<BusinessSingleService>.Instance.Data.UnitOfWork, criteria).Where(s => user == null || s.User?.UserName == user);
        }
    }
}
