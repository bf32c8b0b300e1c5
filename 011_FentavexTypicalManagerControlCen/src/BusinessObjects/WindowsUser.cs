/*
 * Links a Windows Sid to a database user and a Windows group in one database. The copying
 * constructor stores only the user id, the group id and the Sid. The User and WindowsGroup objects
 * are fetched by those ids on first read and then cached.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
	public class WindowsUser : BusinessEntity<IWindowsUser>, IWindowsUser
	{
		private DatabaseUser fUser;
		private WindowsGroup fWindowsGroup;
		private int fUserId;
		private int fWindowsGroupId;

		public WindowsUser() { }

		public WindowsUser(IWindowsUser entity, string databaseName)
			: base(entity, databaseName)
		{
			Initialize(entity);
		}
		
		public int UserId => fUserId;
		public string Sid { get; set; }

		public DatabaseUser User
		{
			// Each uncached read opens the data unit of work for DatabaseName, loads the user by
			// fUserId, and maps it with ToBusinessEntity.
			get => fUser ?? (fUser = DatabaseDataFactory.GetDataUnitOfWork(DatabaseName).UserDataRepository.GetByOid(fUserId).ToBusinessEntity(DatabaseName));
			set => SetPropertyValue(nameof(User), ref fUser, ref fUserId, value);
		}

		
		public override string TypeId => "WINDOWSUSER";
		public override string TypeDisp => "WindowsUser";
		public int WindowsGroupId => fWindowsGroupId;

		public WindowsGroup WindowsGroup
		{
			get => fWindowsGroup ?? (fWindowsGroup = WindowsGroupFactory.GetGroupByOid(DatabaseName, WindowsGroupId));
			set => SetPropertyValue(nameof(WindowsGroup), ref fWindowsGroup, ref fWindowsGroupId, value);
		}

		private void Initialize(IWindowsUser entity)
		{
			// Only the id is kept here, and User loads the object from it later.
			fUserId = entity.UserId;
			// The group id is copied here, so WindowsGroup resolves the stored group.
			fWindowsGroupId = entity.WindowsGroupId;
			Sid = entity.Sid;
		}
	}
}
