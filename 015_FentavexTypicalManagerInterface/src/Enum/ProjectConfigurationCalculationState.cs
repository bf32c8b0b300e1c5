/*
 * Four calculation states numbered 0 to 3; Absent is the default value.
 */
namespace Fentavex.TypicalManager.Interface.Enum
{
    public enum ProjectConfigurationCalculationState
    {
        Absent,
        Valid,
        Invalid,
        Obsolete
    }
}
