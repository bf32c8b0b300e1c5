using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
	/// <summary>
	///   Handle all <see cref = "MenuItemReference" /> with general functions as Application or Client level.
	/// </summary>
	/// <remarks>
	/// <para>
	/// General functions include System Options and User Profile.
	/// </para>
	/// </remarks>
	internal class GeneralMenuItemExecutor : MenuItemExecutor
	{
		#region Constructors & Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public GeneralMenuItemExecutor()
		{
		}
		#endregion

		#region Public Members
		#region ApplicationLevel
		/// <summary>
		/// Gets the <see cref="ApplicationLevel"/> with current Executor supported.
		/// </summary>
		/// <value>ApplicationLevel.ClientSpecific.</value>
		public override ApplicationLevel ApplicationLevel
		{
			get { return ApplicationLevel.ClientSpecific; }
		}
		#endregion
		#endregion

		#region Protected and Private Members
		#region IsHandled
		/// <summary>
		/// Determines whether this menu item is handled.
		/// </summary>
		protected override bool IsHandled()
		{
			// Only these two permissions are handled; any other returns false and leaves Function,
			// Name and FormControllerCreator as they were.
			switch (Permission)
			{
				case UserPermission.Maintenance_UserProfile:
					// Function, title and factory are set together so each permission opens its
					// own form.
					Function = TmFunctions.System_Maintenance_UserProfile;
					this.Name = "User";
					// The method is stored as a factory, not invoked here; the controller is only
					// built when FormControllerCreator is called.
					FormControllerCreator = (CreateUserController);
					break;
				case UserPermission.Maintenance_SystemOptions:
					Function = TmFunctions.System_Maintenance_SystemOptions;
					this.Name = "System Options";
					FormControllerCreator = (CreateSystemOptionsController);
					break;
				default:
					return false;
			}
			return true;
		}
		#endregion

		#region CreateUserController
		/// <summary>
		/// Creates the user controller.
		/// </summary>
		private static IFormPresenter CreateUserController()
		{
			return new UserController();
		}
		#endregion

		#region CreateSystemOptionsController
		/// <summary>
		/// Creates the system options controller.
		/// </summary>
		private static IFormPresenter CreateSystemOptionsController()
		{
			// The builder is resolved each time this factory runs, not when IsHandled assigns it.
			return new SystemOptionsController(ServiceLocator.Resolve<ISystemOptionsUserControlBuilder>());
		}
		#endregion
		#endregion
	}
}
