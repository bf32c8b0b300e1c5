/*
 * Lets an entity resolve transferred items for a source using an ITransferInfo.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITransferable
    {
        void DoResolveTransferredItems(IFentavexBase source, ITransferInfo transferInfo);
    }
}
