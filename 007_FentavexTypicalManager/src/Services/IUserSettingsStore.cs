/*
 * Stores user settings as UserSetting objects addressed by name, with optional data type and mode
 * qualifiers; a setting holds text, a typed value or a byte array. Reads return raw strings, typed
 * values with a fallback, or UserSetting objects, and writes have matching text, typed and blob
 * forms. Session parameters default to null. Company and project key listing and reset sit beside
 * the per-name methods.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IUserSettingsStore
	{
	IEnumerable<string> GetCompanyKeys(ICompanyStandard companyStandard);
	string GetSettingValue(string name);
	string GetUserSetting(string name);
	void SetUserSetting(string name, string value);
	IEnumerable<UserSetting> FindSettings(string standardName,Session session=null,string dataTypeExpected=null,string modeExpected=null);
	UserSetting FindSetting(string standardName,Session session=null,string dataTypeExpected=null,string modeExpected=null);
	/// <summary>
	/// The user's settings of one control on one form; a null name gives all of them.
	/// </summary>
	IEnumerable<UserSetting> GetUserSettingsByUserControl(string name,Session session,string controlName,string formName);
	/// <summary>
	/// The user's setting of that name, control and form (a new one if none), holding the given layout; not committed.
	/// </summary>
	UserSetting GetUserOrDefaultSettingsByControl(string name,byte[] layout,string controlName,string formName);
	/// <summary>
	/// Generic counterpart of SetSettingValue; defaultValue has the same type T as the result.
	/// </summary>
	T GetSettingOrDefault<T>(string name,T defaultValue,string dataType=null,string mode=null);
	UserSetting LoadSetting(string name,Session session=null,string dataTypeExpected=null,string modeExpected=null);
	IEnumerable<string> GetProjectKeys(Project project);
	void SaveSettings(IEnumerable<IUserSetting> userSettings);

	void ResetCompanySettings(CompanyStandard companyStandard);
	void ResetProjectSettings(Project project);
	UserSetting CreateSetting(Session session=null);
	void SetSettingValue<T>(string name,T value,string dataType=null,string mode=null);
	void SetSettingText(string standardName,string value);
	void SetSettingText(string name,string value,string dataType,string mode);
	/// <summary>
	/// The three blob savers widen step by step: name and data type, then a mode, then an explicit
	/// XPO Session.
	/// </summary>
	void SaveBlob(string standardName,byte[] array,string dataType);
	void SaveBlobScoped(string name,byte[] array,string dataType,string mode);
	void SaveBlobInSession(string name,byte[] array,string dataType,string mode,Session session);
	void DeleteSetting(string name,string dataType=null,string mode=null);
	}
}
