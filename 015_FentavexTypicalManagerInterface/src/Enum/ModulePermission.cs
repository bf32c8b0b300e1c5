/*
 * Numbers module permissions explicitly, from -1 (Unknown) to 21 (NeverForbidden). The closing
 * marker comment stays as the enum body's last line, and new values go above it with 22.
 */
namespace Fentavex.TypicalManager.Interface.Enum
{
	public enum ModulePermission
	{
		Unknown = -1,
		Basic = 0,
		Electrical = 1,
		Documentation = 2,
		Logical_plc_dcs = 3,
		SCADA = 4,
		Report = 5,
		DashBoard = 6,
		Edit = 7,
		ReadWrite = 8,
		View = 9,
		ViewAllActions = 10,
		ViewReadOnly = 11,
		ViewOnly = 12,
		Level2 = 13,
		IoDetailed = 14,
		Mmr = 15,
		IoSuperSimple = 16,
		Cd = 17,
		ConfigurationAssistant = 18,
		PlmIntegration = 19,
		ElectricalPlant = 20,
		NeverForbidden = 21

		//#close#, DO NOT REMOVE #close# !!!!
	}
}
