namespace Fentavex.TypicalManager.Utils.Events
{
	/// <summary>
	/// Handles the question whether the panels that an import names and that do not exist are to
	/// be created.
	/// </summary>
	public delegate void PanelCreationHandler(object sender, CreateNotExistingPanelsEventArgs e);
}
