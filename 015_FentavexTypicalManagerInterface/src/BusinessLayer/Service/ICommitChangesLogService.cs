using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// Logs changed objects; rejected ones are logged with a message and need not be IFentavexBase.
    /// </summary>
    public interface ICommitChangesLogService
    {
        void ChangedObject(IFentavexBase changedObject);
        void RejectedObject(object rejectedObject, string message);
    }
}
