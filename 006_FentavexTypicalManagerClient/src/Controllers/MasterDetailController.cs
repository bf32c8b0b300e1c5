using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Translater;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.MasterDetailController;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Base for detail views that follow a selected parent entity. Subclasses react through
	/// OnParentEntityChanged.
	/// </summary>
	internal abstract class MasterDetailController<TParentEntity> : BaseController, IMasterDetailController<TParentEntity>
	{
		/// <summary>
		/// Null until HasUserPermission is first read. The check then runs once and is cached for
		/// the controller's lifetime, so later permission changes are not seen.
		/// </summary>
		private bool? fHasUserPermission;

		protected abstract void OnParentEntityChanged(TParentEntity parentEntity);

		protected MasterDetailController(UserPermission userPermissions)
			: base(GuiView.MasterDetail)
		{
			UserPermissions = userPermissions;
		}

		public TParentEntity ParentEntity { get; private set; }

		/// <summary>
		/// Gets the user permissions.
		/// </summary>
		/// <value>
		/// The user permissions.
		/// </value>
		public UserPermission UserPermissions { get; }

		/// <summary>
		/// Gets a value whether the current logged in user has the permission to work with the controller or not.
		/// </summary>
		/// <value>
		///   <c>true</c> if this controller has the user permission; otherwise, <c>false</c>.
		/// </value>
		public bool HasUserPermission => (fHasUserPermission ?? (fHasUserPermission = BusinessServices.User.HasPermission(UserPermissions))).Value;

		void IMasterDetailController<TParentEntity>.ChangeParentEntity(TParentEntity parentEntity)
		{
			// The parent is stored before the callback, so subclasses can read ParentEntity as
			// well as the argument. A null parent is passed on as is.
			ParentEntity = parentEntity;
			OnParentEntityChanged(ParentEntity);
		}
	}
}
