/*
 * Two channel modes, with Standard as the zero default and Alternate.
 */
namespace Fentavex.TypicalManager.Services
{
	internal enum ChannelMode
	{
		Standard = 0,
		Alternate = 1,
	}
}
