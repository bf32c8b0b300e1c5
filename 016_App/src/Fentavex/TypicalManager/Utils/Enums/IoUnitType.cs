namespace Fentavex.TypicalManager.Utils.Enums
{
	/// <summary>
	/// The names with underscores are kept because they may be matched as text.
	/// </summary>
	public enum IoUnitType
	{
		Unknown,
		Unit,
		CPU_unit,
		Utility_unit,
		// The names the I/O unit screens use.
		IoUnit = Unit,
		IoCpuUnit = CPU_unit,
		IoUtilityUnit = Utility_unit,
		CPU = CPU_unit,
		Utility = Utility_unit,
		AnalogIo = Unit,
		FieldBus = CPU_unit,
		IoUtilities = Utility_unit
	}
}
