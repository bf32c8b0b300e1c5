/*
 * Keys for remembered values; by position, None is 0 and NamedUserName is 4.
 */
namespace Fentavex.TypicalManager.Interface.Enum
{
	public enum MemoryValues
	{
		None,
		Company, // 1
		Application, // 2
		Version, // 3
		NamedUserName
	}
}
