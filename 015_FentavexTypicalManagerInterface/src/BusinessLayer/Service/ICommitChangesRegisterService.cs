/*
 * Takes a non-generic collection of objects to save, for registration.
 */
using System.Collections;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface ICommitChangesRegisterService
    {
        void RegisterChanges(ICollection objectsToSave);
    }
}
