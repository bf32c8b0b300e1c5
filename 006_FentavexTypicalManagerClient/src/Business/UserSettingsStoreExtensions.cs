/*
 * Maps many method names onto a few store calls. Text reads go to GetSettingValue and text writes
 * to SetSettingText. Typed values use GetSettingOrDefault and SetSettingValue, and scoped rows use
 * FindSettings, FindSetting, SaveBlobScoped, SaveBlobInSession and DeleteSetting. Form layouts are
 * serialized with Newtonsoft.Json into UTF-8 bytes and stored with a null control, while control
 * layouts are stored as raw bytes with a null form.
 */
namespace Fentavex.TypicalManager.Client.Business
{
    using System.Collections.Generic;
    using System.Text;
    using DevExpress.Xpo;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Services;
    using Newtonsoft.Json;

    /// <summary>
    /// The names under which the client reads and writes its user settings in the store: texts by name, the
    /// forms' layouts (as JSON) and the user controls' layouts (as bytes) by control and form.
    /// </summary>
    public static class UserSettingsStoreExtensions
    {
        /// <summary>
        /// GetByKey, GetValueByKey, Get, GetValue and GetStringValue make this same call, so for
        /// one name they all return the same text.
        /// </summary>
        public static string GetSetting(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        /// <summary>
        /// Set, SetValueForKey, Save, StoreUserSetting and SetValue make this same call, so any of
        /// the getters above reads back what any of them wrote.
        /// </summary>
        public static void SetSetting(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);

        public static void Set(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);

        public static string GetByKey(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        public static string GetValueByKey(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        public static void SetValueForKey(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);

        public static void Save(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);

        public static void StoreUserSetting(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);

        public static void SetValue(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);

        public static string Get(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        public static string GetValue(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        /// <summary>
        /// Typed read; GetSettingOrDefault decides what counts as missing and when defaultValue is
        /// returned.
        /// </summary>
        public static T GetValue<T>(this IUserSettingsStore store, string name, T defaultValue) => store.GetSettingOrDefault(name, defaultValue);

        public static string GetStringValue(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        public static void SaveValue<T>(this IUserSettingsStore store, string name, T value) => store.SetSettingValue(name, value);

        /// <summary>
        /// GetUserSetting, the four-argument GetByKey and GetUserSettings run this same
        /// FindSettings query with the same arguments.
        /// </summary>
        public static IEnumerable<UserSetting> GetSettings(this IUserSettingsStore store, string name, Session session, string control, string form)
            => store.FindSettings(name, session, control, form);

        public static IEnumerable<UserSetting> GetUserSetting(this IUserSettingsStore store, string name, Session session, string control, string form)
            => store.FindSettings(name, session, control, form);

        public static IEnumerable<UserSetting> GetByKey(this IUserSettingsStore store, string name, Session session, string control, string form)
            => store.FindSettings(name, session, control, form);

        /// <summary>
        /// Stores a typed value scoped to a control and a form, while SaveValue passes only the
        /// name.
        /// </summary>
        public static void SaveSetting<T>(this IUserSettingsStore store, string name, T value, string control, string form)
            => store.SetSettingValue(name, value, control, form);

        public static void UpdateUserSetting(this IUserSettingsStore store, string name, byte[] layout, string control, string form)
            => store.SaveBlobScoped(name, layout, control, form);

        /// <summary>
        /// Deletes by name, control and form, the same three keys the scoped saves take.
        /// </summary>
        public static void RemoveUserSettings(this IUserSettingsStore store, string name, string control, string form)
            => store.DeleteSetting(name, control, form);

        /// <summary>
        /// Unlike SaveBlobScoped, these two overloads pass an explicit session to the store. The
        /// argument types pick the overload: bytes followed by control and form, or form followed
        /// by FormLayoutSettings.
        /// </summary>
        public static void SetSetting(this IUserSettingsStore store, string name, byte[] layout, string control, string form, Session session)
            => store.SaveBlobInSession(name, layout, control, form, session);

        public static void SetSetting(this IUserSettingsStore store, string name, string form, FormLayoutSettings layout, Session session)
            => store.SaveBlobInSession(name, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(layout)), null, form, session);

        /// <summary>
        /// Reads the row with a null control under this name and form, then decodes UTF-8 and
        /// deserializes the JSON. Layouts written by SetLayoutSetting(name, form, layout) or by the
        /// FormLayoutSettings overload of SetSetting are stored in this shape.
        /// </summary>
        public static FormLayoutSettings GetSetting(this IUserSettingsStore store, string name, string form)
        {
            var bytes = store.FindSetting(name, null, null, form)?.Settings;
            return bytes == null ? null : JsonConvert.DeserializeObject<FormLayoutSettings>(Encoding.UTF8.GetString(bytes));
        }

        public static FormLayoutSettings GetLayoutSetting(this IUserSettingsStore store, string name, string form) => store.GetSetting(name, form);

        /// <summary>
        /// A form's layout kept as text under its name and form; null when none was saved.
        /// </summary>
        public static string GetLayoutString(this IUserSettingsStore store, string name, string form)
        {
            // A layout saved as JSON by SetLayoutSetting comes back here as its raw JSON text.
            var bytes = store.FindSetting(name, null, null, form)?.Settings;
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// A null layout is stored as zero bytes, so GetLayoutString later returns an empty string,
        /// not null.
        /// </summary>
        public static void SaveLayoutString(this IUserSettingsStore store, string name, string form, string layout)
            => store.SaveBlobScoped(name, Encoding.UTF8.GetBytes(layout ?? string.Empty), null, form);

        /// <summary>
        /// The same object as the data service's unit of work holds it.
        /// </summary>
        public static T ReloadFromUnitOfWork<T>(this Fentavex.TypicalManager.Interface.BusinessLayer.Service.IDataService data, T item) where T : FentavexOid
            => data.GetObjectInSessionByKey<T>(item.Oid, data.UnitOfWork);

        public static void SetLayoutSetting(this IUserSettingsStore store, string name, string form, FormLayoutSettings layout)
            => store.SaveBlobScoped(name, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(layout)), null, form);

        /// <summary>
        /// Control layouts are stored with a null form, the reverse of the form layouts above,
        /// which have a null control.
        /// </summary>
        public static void SetLayoutSetting(this IUserSettingsStore store, string name, byte[] layout, string control)
            => store.SaveBlobScoped(name, layout, control, null);

        public static IEnumerable<UserSetting> GetUserSettings(this IUserSettingsStore store, string name, Session session, string control, string form)
            => store.FindSettings(name, session, control, form);
    }
}
