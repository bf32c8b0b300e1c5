/*
 * Twelve members valued 0 to 11 with no aliases; Station is the default.
 */
namespace Fentavex.TypicalManager.Utils.Enums
{
	public enum TakeOverIoMainType
	{
		Station,
		Unit,
		IoChannel,
		Io,
		IoChannelProduct,
		StationProduct,
		UnitProduct,
		IoModule,
		IoStation,
		IoUnit,
		Parallel,
		Product,
	}
}
