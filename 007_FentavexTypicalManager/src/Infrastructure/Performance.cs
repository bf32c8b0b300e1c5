using System.Diagnostics;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Times a piece of work and traces it when the performance log level asks for it.
    /// </summary>
    internal sealed class Performance
    {
        private readonly bool fEnabled;
        private readonly string fName;
        private readonly Stopwatch fWatch = new Stopwatch();

        public Performance(bool enabled, string category, string name, bool isA1QueryLogAlreadyClosedThreshold = false)
        {
            fEnabled = enabled;
            fName = $"{category}.{name}";
        }

        public Performance CreateSubEntry()
        {
            fWatch.Restart();
            return this;
        }

        public long CloseQuery()
        {
            fWatch.Stop();
            if (fEnabled) ScopeContext.Logger.Info($"{fName} {fWatch.Elapsed}");
            return fWatch.ElapsedMilliseconds;
        }
    }

    /// <summary>
    /// The calculation of a product configuration, as the performance log names it.
    /// </summary>
    internal interface ICalculation
    {
    }
}
