using System.Collections;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    internal partial class CommitChangesRegistrar : ICommitChangesRegisterService
    {
        private const bool Debug = false;

        private readonly ServiceContainer serviceContainer = new ServiceContainer();

        /// <summary>
        /// Commits at most once for the whole batch, and only when at least one FentavexBase has
        /// changed members; an empty collection commits nothing.
        /// </summary>
        public void RegisterChanges(ICollection objectsToSave)
        {
            ICommitChangesLogService logService = null;
            var cleanCommit = false;

            foreach (var saveObject in objectsToSave)
            {
                var yb = saveObject as FentavexBase;
                if (yb == null)
                {
                    // Objects that are not FentavexBase are skipped and never count towards a
                    // commit.
                    logService?.RejectedObject(saveObject, "fentavex base null");
                    continue;

                }

                // A new registrar is created for each object checked.
                if (yb.IsChangedMembersAvailable(new ConfigurationChangeRegistrar()))
                {
                    cleanCommit = true;
                    logService?.ChangedObject(yb);
                    continue;
                }

                logService?.RejectedObject(saveObject, ResourceStrings.GetMessage(17322));
            }

            if (cleanCommit)
            {
                CommitChanges();
            }
        }
    }
}
