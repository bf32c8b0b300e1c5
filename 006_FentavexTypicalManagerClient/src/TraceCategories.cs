/*
 * Names the categories of trace entries; project is the only one.
 */
namespace Fentavex.TypicalManager.Client
{
	internal enum TraceCategories
	{
		Project
	}
}
