/*
 * Resolves the default dialog controller and project view dialog form through ServiceLocator, so
 * callers get whatever implementations are registered there rather than fixed types.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The dialogs the client shows by default.
	/// </summary>
	internal static class Default
	{
		internal static IFormDialogController GetMessageFormDialogController() => ServiceLocator.Get<IFormDialogController>();

		internal static IProjectViewDialogForm CreateProjectViewDialogForm() => ServiceLocator.Get<IFormBuilder>().CreateProjectViewDialogForm();
	}
}
