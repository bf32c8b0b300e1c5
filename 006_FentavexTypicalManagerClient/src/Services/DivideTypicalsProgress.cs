using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// Where dividing typicals stands: the step running and, while typicals are divided, how many of how many.
    /// </summary>
    internal class DivideTypicalsProgress
    {
        public DivideTypicalsProgress(WaitAction waitAction, int currentTypical, int totalTypicals)
        {
            WaitAction = waitAction;
            CurrentTypical = currentTypical;
            TotalTypicals = totalTypicals;
        }

        public WaitAction WaitAction { get; }

        public int CurrentTypical { get; }

        public int TotalTypicals { get; }
    }
}
