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
		ExtendExpandedState,
		Reload,
		NoSave,
		NodeProperties = ByData,
		Hard = Reload,
		SelectedNodes = ByNode,
		ExpandedNodesOnly = ByData,
		FromUser = ByData,
		PerProject = ByData
	}
}
