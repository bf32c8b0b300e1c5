/*
 * Four distinct values; every other name is an alias sharing one of them. Comparisons cannot tell
 * aliases apart, and a switch cannot list an alias and its target as separate cases.
 */
namespace Fentavex.TypicalManager.Common.UI.Enums
{
    public enum CancelStatus
    {
        Waiting,
        Canceled,
        Processing,
        AfterAction,
        CancelActionIsRequested = Canceled,
        Proceed = Canceled,
        PermitedByStatistic = Canceled,
        Cancel = Canceled,
        Continue = Processing,
        Default = Waiting
    }
}
