/*
 * Reads, writes and deletes UserSetting records of the logged-in user. Every lookup goes through
 * Criteria, which always matches the exact name and the user, and narrows by Control and Form only
 * when those are given. LoadSetting returns the first match or a new, uncommitted setting that
 * carries the name, control and form. The writers load a setting, set Data or Settings and then
 * commit its session. Company and project keys are found and deleted by matching setting names
 * against the owner's GlobalId as a prefix.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    // A setting belongs to the logged-in user; its data type is kept in Control, its mode in Form,
    // company and project settings have the owner's GlobalId in front of their name.
    internal sealed partial class UserSettingsService
    {
        public IEnumerable<string> GetCompanyKeys(ICompanyStandard companyStandard) => KeysStartingWith(companyStandard.GlobalId);

        public IEnumerable<string> GetProjectKeys(Project project) => KeysStartingWith(project.GlobalId);

        /// <summary>
        /// Returns null when no setting matches; GetUserSetting turns that into an empty string.
        /// </summary>
        public string GetSettingValue(string name) => FindSetting(name)?.Data;

        public string GetUserSetting(string name) => GetSettingValue(name) ?? string.Empty;

        public void SetUserSetting(string name, string value) => SetSettingText(name, value);

        /// <summary>
        /// A null session falls back to SessionUnitOfWork.
        /// </summary>
        public IEnumerable<UserSetting> FindSettings(string standardName, Session session = null, string dataTypeExpected = null, string modeExpected = null)
            => new XPCollection<UserSetting>(session ?? SessionUnitOfWork, Criteria(standardName, dataTypeExpected, modeExpected));

        /// <summary>
        /// With no sort in the query, one of several matches is returned, e.g. when
        /// dataTypeExpected is null and settings with different Control values share the name.
        /// </summary>
        public UserSetting FindSetting(string standardName, Session session = null, string dataTypeExpected = null, string modeExpected = null)
            => FindSettings(standardName, session, dataTypeExpected, modeExpected).FirstOrDefault();

        /// <summary>
        /// The name filter runs in memory after loading, and a null name returns every setting of
        /// that control and form.
        /// </summary>
        public IEnumerable<UserSetting> GetUserSettingsByUserControl(string name, Session session, string controlName, string formName)
            => new XPCollection<UserSetting>(session ?? SessionUnitOfWork, CriteriaOperator.Parse("User.Oid = ? And Control = ? And Form = ?", serviceContainer.DataContext.LoggedIn.UserId, controlName, formName)).Where(s => name == null || s.Name == name);

        /// <summary>
        /// The layout is set on a found or newly created setting but not committed here.
        /// </summary>
        public UserSetting GetUserOrDefaultSettingsByControl(string name, byte[] layout, string controlName, string formName)
        {
            var setting = LoadSetting(name, null, controlName, formName);
            setting.Settings = layout;
            return setting;
        }

        public T GetSettingOrDefault<T>(string name, T defaultValue, string dataType = null, string mode = null)
        {
            var data = FindSetting(name, null, dataType, mode)?.Data;
            // Parsed with the invariant culture, which matches how SetSettingValue writes: "1.5"
            // read as double gives 1.5. Data that does not convert makes Convert.ChangeType throw.
            return data == null ? defaultValue : (T)Convert.ChangeType(data, typeof(T), CultureInfo.InvariantCulture);
        }

        public UserSetting LoadSetting(string name, Session session = null, string dataTypeExpected = null, string modeExpected = null)
        {
            var setting = FindSetting(name, session, dataTypeExpected, modeExpected);
            if (setting != null)
                return setting;
            // The new setting is stored only when a caller commits its session. Storing the
            // expected control and form lets a later lookup with the same values find it.
            setting = CreateSetting(session);
            setting.Name = name;
            setting.Control = dataTypeExpected;
            setting.Form = modeExpected;
            return setting;
        }

        public void SaveSettings(IEnumerable<IUserSetting> userSettings)
        {
            // Each distinct UnitOfWork is committed once. Settings whose session is not a
            // UnitOfWork are passed over.
            foreach (var session in userSettings.OfType<UserSetting>().Select(s => s.Session).OfType<UnitOfWork>().Distinct())
                serviceContainer.DataService.CommitAll(session);
        }

        public void ResetCompanySettings(CompanyStandard companyStandard) => DeleteStartingWith(companyStandard.GlobalId);

        public void ResetProjectSettings(Project project) => DeleteStartingWith(project.GlobalId);

        public UserSetting CreateSetting(Session session = null)
        {
            var unitOfWork = session ?? SessionUnitOfWork;
            // The user is loaded in the same unit of work, so the reference belongs to that
            // session.
            return new UserSetting(unitOfWork) { User = unitOfWork.GetObjectByKey<User>(serviceContainer.DataContext.LoggedIn.UserId) };
        }

        /// <summary>
        /// Formats with the invariant culture, so 1.5 is stored as "1.5" and GetSettingOrDefault
        /// reads it back.
        /// </summary>
        public void SetSettingValue<T>(string name, T value, string dataType = null, string mode = null)
            => SetSettingText(name, Convert.ToString(value, CultureInfo.InvariantCulture), dataType, mode);

        public void SetSettingText(string standardName, string value) => SetSettingText(standardName, value, null, null);

        public void SetSettingText(string name, string value, string dataType, string mode)
        {
            var setting = LoadSetting(name, null, dataType, mode);
            setting.Data = value;
            Save(setting);
        }

        public void SaveBlob(string standardName, byte[] array, string dataType) => SaveBlobScoped(standardName, array, dataType, null);

        public void SaveBlobScoped(string name, byte[] array, string dataType, string mode) => SaveBlobInSession(name, array, dataType, mode, null);

        public void SaveBlobInSession(string name, byte[] array, string dataType, string mode, Session session)
        {
            var setting = LoadSetting(name, session, dataType, mode);
            setting.Settings = array;
            Save(setting);
        }

        public void DeleteSetting(string name, string dataType = null, string mode = null)
        {
            // Deletes every match, not only the first, and ToList fixes the set before the
            // deletions start.
            foreach (var setting in FindSettings(name, null, dataType, mode).ToList())
                setting.Delete();
            serviceContainer.DataService.CommitAll(SessionUnitOfWork);
        }

        private CriteriaOperator Criteria(string name, string dataType, string mode)
        {
            // Name and user are always part of the criteria; control and form are added only when
            // not null.
            var criteria = CriteriaOperator.Parse("Name = ? And User.Oid = ?", name, serviceContainer.DataContext.LoggedIn.UserId);
            if (dataType != null)
                criteria = CriteriaOperator.And(criteria, CriteriaOperator.Parse("Control = ?", dataType));
            return mode == null ? criteria : CriteriaOperator.And(criteria, CriteriaOperator.Parse("Form = ?", mode));
        }

        private List<UserSetting> StartingWith(Guid owner)
        {
            var prefix = owner.ToString();
            // A null criteria loads every UserSetting, whatever its user, and the prefix test runs
            // in memory. The comparison ignores case, so names that start with an upper-case form
            // of the GUID match too.
            return new XPCollection<UserSetting>(SessionUnitOfWork, (CriteriaOperator)null).Where(s => s.Name != null && s.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Several settings can share one name across controls, forms or users, hence Distinct.
        /// </summary>
        private IEnumerable<string> KeysStartingWith(Guid owner) => StartingWith(owner).Select(s => s.Name).Distinct();

        private void DeleteStartingWith(Guid owner)
        {
            foreach (var setting in StartingWith(owner))
                setting.Delete();
            serviceContainer.DataService.CommitAll(SessionUnitOfWork);
        }

        private void Save(UserSetting setting) => serviceContainer.DataService.CommitAll(setting.Session as UnitOfWork);
    }
}
