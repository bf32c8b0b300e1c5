using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Selection states that follow the module above them.
	/// </summary>
	internal static class SelectionHelpers
	{
		public static void DoDeactivate(this ISelectionTypicalElectrical typical) => (typical as SelectionTypicalBase)?.SetSelected(false);

		public static void Selectify(this ISelectionTypicalBase typical)
		{
			if (typical is SelectionTypicalBase selection && selection.Module != null) selection.SetSelected(selection.Module.Selected);
		}

		/// <summary>An electrical module linked to an I/O point takes the point's selection.</summary>
		public static void MoveStateUp(this IModuleElectrical module)
		{
			if (module is ModuleBase moduleBase && module.ModuleIo != null) moduleBase.Selected = module.ModuleIo.Selected;
		}
	}
}
