/*
 * Wraps one XPO UnitOfWork for a named database and hands out repositories that each receive this
 * object, so they share its session and are committed together through CommitChanges, which
 * delegates to DataAccessFactoryDatabases.CommitAllChanges.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
	public sealed class DatabaseUnitOfWork : IDatabaseUnitOfWork
	{
		private readonly UnitOfWork fUnitOfWork;

		private IUserDataRepository fUserDataRepository;
		private IWindowsUserDataRepository fWindowsUserDataRepository;
		private IWindowsGroupDataRepository fWindowsGroupDataRepository;
		private IUserSettingDataRepository fUserSettingDataRepository;
		private IUserProfileDataRepository fUserProfileDataRepository;

		private readonly IDatabaseRepository fDatabaseRepository;

		public DatabaseUnitOfWork(UnitOfWork unitOfWork, string databaseName)
		{
			fUnitOfWork = unitOfWork;
			DatabaseName = databaseName;

			// With a null name no repository is built and the DatabaseRepository property returns
			// null.
			if (databaseName != null)
			{
				fDatabaseRepository = new DatabaseRepository(databaseName);
			}
		}

		public string DatabaseName { get; }

		public Session ActiveSession => fUnitOfWork;

		/// <summary>
		/// Each repository is created on first access and cached, so later reads return the same
		/// instance bound to this unit of work.
		/// </summary>
		public IUserDataRepository UserDataRepository => fUserDataRepository ?? (fUserDataRepository = new UserDataRepository(this));

		public IUserSettingDataRepository UserSettingDataRepository =>
			fUserSettingDataRepository ?? (fUserSettingDataRepository = new UserSettingDataRepository(this));

		public IUserProfileDataRepository UserProfileDataRepository =>
			fUserProfileDataRepository ?? (fUserProfileDataRepository = new UserProfileDataRepository(this));

		public IWindowsUserDataRepository WindowsUserDataRepository => fWindowsUserDataRepository ?? (fWindowsUserDataRepository = new WindowsUserDataRepository(this));

		public IWindowsGroupDataRepository WindowsGroupDataRepository => fWindowsGroupDataRepository ?? (fWindowsGroupDataRepository = new WindowsGroupDataRepository(this));

		public IDatabaseRepository DatabaseRepository => fDatabaseRepository;

		public void CommitChanges()
		{
			DataAccessFactoryDatabases.CommitAllChanges(fUnitOfWork);
		}
	}
}
