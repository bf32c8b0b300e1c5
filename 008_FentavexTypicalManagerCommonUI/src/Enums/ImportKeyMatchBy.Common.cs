namespace Fentavex.TypicalManager.Common.UI.Enums
{
	/// <summary>
	/// Which key is used to match imported rows with existing data.
	/// </summary>
	public enum ImportKeyMatchBy
	{
		None,
		Multiple,
		TagId,
		StructureId,
		RefId,
		ExternalRefId,

		// Matching by Tag Id and Structure Id together is the multiple-key match.
		ByTagIdAndStructureId = Multiple
	}
}
