/*
 * Names the actions trace entries record; calculating is the only one.
 */
namespace Fentavex.TypicalManager.Client
{
	internal enum TraceActions
	{
		Calculate
	}
}
