/*
 * Groups one database's XPO Session with repositories for users, settings, profiles, Windows users
 * and Windows groups, and for database-level operations. CommitChanges saves the pending work.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IDatabaseUnitOfWork
	{
		string DatabaseName { get; }
		Session ActiveSession { get; }
		IUserDataRepository UserDataRepository { get; }
		IUserSettingDataRepository UserSettingDataRepository { get; }
		IUserProfileDataRepository UserProfileDataRepository { get; }
		IWindowsUserDataRepository WindowsUserDataRepository { get; }
		IWindowsGroupDataRepository WindowsGroupDataRepository { get; }
		IDatabaseRepository DatabaseRepository { get; }

		void CommitChanges();
	}
}
