/*
 * Wraps a stored IUser from one database as a business entity whose setters report changes through
 * SetPropertyValue. The copying constructor's Initialize writes most values straight into backing
 * fields, so they are not reported as changes; SystemAccount is the exception and goes through its
 * setter. The user profile is fetched by its stored id on first read, and the Windows Sid is
 * looked up once from the user name through DomainProvider; both are cached after that.
 */
using System;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
	public class DatabaseUser : BusinessEntity<IUser>, IDatabaseUser
	{
		private bool fEnabled = true;
		private string fPassword = string.Empty;
		private string fUserName;
		private string fName;
		private DatabaseUserProfile fUserProfile;
		private int fUserProfileId;
		private bool fSystemAccount;

		internal DatabaseUser(IUser user, string databaseName)
			: base(user, databaseName)
		{
			Initialize(user);
		}

		internal DatabaseUser(string databaseName)
			: base(databaseName)
		{
		}

		internal DatabaseUser() { }

		private string fSid;

		public bool SystemAccount
		{
			get => fSystemAccount;
			set => SetPropertyValue(nameof(SystemAccount), ref fSystemAccount, value);
		}

		public string Name
		{
			get => fName;
			set => SetPropertyValue<string>(nameof(Name), ref fName, value);
		}

		public string UserName
		{
			get => fUserName;
			set => SetPropertyValue<string>(nameof(UserName), ref fUserName, value);
		}

		public string Password
		{
			get => fPassword;
			set => SetPropertyValue<string>(nameof(Password), ref fPassword, value);
		}

		public DatabaseUserProfile UserProfile
		{
			// The fetch uses fUserProfileId in this entity's database. A null result is not
			// cached, so the next read fetches again.
			get => fUserProfile ?? (fUserProfile = UserProfileFactory.GetUserProfileByOid(DatabaseName, fUserProfileId));
			set => SetPropertyValue<DatabaseUserProfile>(nameof(UserProfile), ref fUserProfile, ref fUserProfileId, value);
		}

		public override string TypeId => "USER";
		public override string TypeDisp => "User";

		public bool Enabled
		{
			get => fEnabled;
			set => SetPropertyValue(nameof(Enabled), ref fEnabled, value);
		}

		/// <summary>
		/// With a blank user name the Sid is null and is never cached, so each read checks again. A
		/// non-null lookup result is kept for later reads.
		/// </summary>
		public string Sid => fSid ?? (fSid = fUserName.IsNotNullOrWhiteSpace() ? DomainProvider.Instance.GetSidFromUser(fUserName) : null);
		/// <summary>
		/// A user counts as a Windows user only when the Sid lookup returns non-blank text.
		/// </summary>
		public bool IsWindowsUser => Sid.IsNotNullOrWhiteSpace();
		public Guid OwnerDefinitionId { get; set; }

		IUserProfile IUser.UserProfile => UserProfile;

		private void Initialize(IUser entity)
		{
			fUserName = entity.UserName;
			fPassword = entity.Password;
			fName = entity.Name;
			fEnabled = entity.Enabled;
			// Without a source profile, fUserProfileId keeps its default 0.
			if (entity.UserProfile != null)
			{
				fUserProfileId = entity.UserProfile.ToFentavexOid().Oid;
			}

			IsFixed = entity.ToFentavexOid().IsFixed;
			// Unlike the fields above, this assignment goes through the setter.
			SystemAccount = entity.SystemAccount;
			OwnerDefinitionId = entity.OwnerDefinitionId;
		}
	}
}
