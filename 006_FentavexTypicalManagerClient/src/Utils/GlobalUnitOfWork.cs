using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The program's one unit of work: its linker and its commit.
    /// </summary>
    internal static class GlobalUnitOfWork
    {
        internal static ILinkerService LinkFactory => ServiceLocator.Get<ILinkerService>();

        /// <summary>
        /// Commits every change of the current session.
        /// </summary>
        internal static void CommitAll() => ServiceLocator.Get<IDataService>().CommitAll();
    }
}
