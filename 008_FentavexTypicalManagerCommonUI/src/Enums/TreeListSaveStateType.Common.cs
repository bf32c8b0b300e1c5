namespace Fentavex.TypicalManager.Common.UI.Enums
{
	/// <summary>
	/// Unknown is the default value.
	/// </summary>
	public enum TreeListSaveStateType
	{
		Unknown,
		ByNode,
		ByData,
		// The tree list helper saves the state either by node or by data; the other names are those two.
		ExtendExpandedState = ByData,
		Reload = ByData,
		NoSave = ByData,
		NodeProperties = ByData,
		Hard = Reload,
		SelectedNodes = ByNode,
		ExpandedNodesOnly = ByData,
		FromUser = ByData,
		PerProject = ByData
	}
}
