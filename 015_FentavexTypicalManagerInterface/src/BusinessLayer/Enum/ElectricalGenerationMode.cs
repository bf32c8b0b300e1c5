namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
	/// <summary>
	/// Default is 0, so an unset mode is never Silent.
	/// </summary>
	public enum ElectricalGenerationMode
	{
        Default = 0,
        Silent = 1,
        // The names the generation form uses.
        GUI = Default,
        SILENT_GUI = Silent,
        Normal = Default
	}
}
