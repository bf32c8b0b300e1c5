/*
 * Holds one stored user setting with its byte blob as a business entity for a database. The
 * copying constructor takes the text fields, the settings bytes, the source's Oid and UserId. It
 * then loads the owning user through ControlCenterUserFactory by that UserId.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
	public class DatabaseUserSetting : BusinessEntity<IUserSetting>, IUserSetting
	{
		private DatabaseUser fUser;
		private int fOid = 0;
		/// <summary>
		/// Starts as an empty array, so Settings is not null on an entity built without a source.
		/// </summary>
		private byte[] fSettings = new byte[0];

		public DatabaseUserSetting(IUserSetting userSetting, string databaseName)
			: base(userSetting, databaseName)
		{
			
			Control = userSetting.Control;
			Data = userSetting.Data;
			Name = userSetting.Name;
			Form = userSetting.Form;
			fSettings = userSetting.Settings;
			fOid = userSetting.ToFentavexOid().Oid;
			UserId = userSetting.UserId;
			User = ControlCenterUserFactory.GetUserDataByOid(UserId, databaseName);
		}

		public DatabaseUserSetting(string databaseName)
			: base(databaseName)
		{
		}

		public DatabaseUserSetting()
		{
		}

		public string Control { get; set; }
		
		public string Data { get; set; }

		public string Form { get; set; }

		public string Name { get; set; }

		public byte[] Settings
		{
			get => fSettings;
			set => SetPropertyValue(nameof(Settings), ref fSettings, value);
		}

		IUser IUserSetting.User => User;

		public DatabaseUser User
		{
			get => fUser;
			internal set => SetPropertyValue(nameof(User), ref fUser, value);
		}

		/// <summary>
		/// Get-only, so it is set only by the copying constructor; the other constructors leave it
		/// at 0.
		/// </summary>
		public int UserId { get; }
		/// <summary>
		/// `new` hides the base Oid, so code that holds this object as its base type reads the base
		/// member instead.
		/// </summary>
		public new int Oid
		{
			get
			{
				// An unset Oid of 0 reads as -1. A default-constructed setting gives -1, and one
				// copied from a source with Oid 17 gives 17.
				if (fOid == 0)
				{
					return -1;
				}
				return fOid;
			}
			set
			{
				SetPropertyValue(nameof(fOid), ref fOid, value);
			}
		}
		public override string TypeId => "USRSETTING";
		public override string TypeDisp => "UserSettings";
	}
}
