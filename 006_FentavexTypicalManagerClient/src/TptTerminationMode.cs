using System;
using System.Security.Cryptography;
using System.Text;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The login handed on the command line to the Control Center that the client starts: the login as JSON in
	/// base 64, its SQL password protected for the current user, as the Control Center's start reads it back.
	/// The constructor's flag is not part of the coded login: the Control Center's start reads no such value.
	/// </summary>
	internal class TptTerminationMode
	{
		private const string ProtectedPrefix = "dp:";

		public TptTerminationMode(bool terminateWithCaller)
		{
		}

		public string MakeCodedString(IDatabaseConnectionLogin login)
		{
			var json = JsonConvert.SerializeObject(new
			{
				AuthenticationMode = login.IsAuthenticationModeWindows ? AuthenticationMode.Windows : AuthenticationMode.SQL,
				login.ServerName,
				login.DatabaseName,
				login.UserName,
				login.SqlUserName,
				login.UserPassword,
				SqlUserPassword = string.IsNullOrEmpty(login.SqlUserPassword) ? login.SqlUserPassword : Protect(login.SqlUserPassword),
				login.IsIndirectLogin,
				login.LicenseKey,
				login.LoginTime,
				login.LoginResult
			});
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
		}

		private static string Protect(string value)
			=> ProtectedPrefix + Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
	}
}
