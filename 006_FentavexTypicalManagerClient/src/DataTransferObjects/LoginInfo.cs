using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// One login: server, database, authentication and licence key, as entered in the login form and kept in the user settings.
	/// </summary>
	public class LoginInfo : IDatabaseConnectionLogin
	{
		public AuthenticationMode AuthenticationMode { get; set; }
		public string ServerName { get; set; }
		public string DatabaseName { get; set; }
		public string UserName { get; set; }
		public string UserPassword { get; set; }
		public string SqlUserName { get; set; }
		public string SqlUserPassword { get; set; }
		public string LicenseKey { get; set; }
		public bool IsIndirectLogin { get; set; }
		public DateTime LoginTime { get; set; } = DateTime.Now;
		public LoginResult LoginResult { get; set; }
		public bool IsAuthenticationModeWindows => AuthenticationMode == AuthenticationMode.Windows;
	}

	/// <summary>
	/// The saved logins of the user settings file: the last one used and one entry per server and database.
	/// </summary>
	public class LoginSettings : SavedLogins
	{
		public LoginInfo LastSavedSettings { get; set; } = new LoginInfo();
		public string LicenseKey { get; set; }
	}

	/// <summary>
	/// The list of LoginSettings; declared here because a member may not have the name of its own class.
	/// </summary>
	public abstract class SavedLogins
	{
		public List<LoginInfo> LoginSettings { get; set; } = new List<LoginInfo>();
	}
}
