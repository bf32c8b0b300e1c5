/*
 * A validation message and whether it is critical.
 */
namespace Fentavex.TypicalManager.Interface.Utils
{
	public interface IValidationResult
	{
		string Message { get; }
		bool IsCritical { get; }
	}
}
