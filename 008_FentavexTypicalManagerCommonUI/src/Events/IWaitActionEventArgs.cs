using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Progress of a wait action: item <see cref="Current"/> of <see cref="Total"/>, with an
    /// optional description of the item.
    /// </summary>
    public interface IWaitActionEventArgs
    {
        WaitAction WaitAction { get; }
        string Description { get; }
        int Current { get; }
        int Total { get; }
    }
}
