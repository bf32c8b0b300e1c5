/*
 * Adapts a stored IUserProfile into a business entity for one database. The copying constructor
 * takes only the source's Name. Public keeps its default, and UserPermissions and DefinitionId
 * have no setter, so they keep their defaults.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
	public class DatabaseUserProfile : BusinessEntity<IUserProfile>, IUserProfile
	{
		public DatabaseUserProfile(IUserProfile profile, string databaseName)
			: base(profile, databaseName)
		{
			Initialize(profile);
		}

		public DatabaseUserProfile() { }
		public DatabaseUserProfile(string databaseName)
			: base(databaseName)
		{
		}

		private void Initialize(IUserProfile entity)
		{
			Name = entity.Name;
		}

		public string Name { get; set; }
		public bool Public { get; set; }
		public string UserPermissions { get; }
		public Guid DefinitionId { get; }

		public override string TypeId => "USERPROFIL";
		public override string TypeDisp => "UserProfile";
	}
}
