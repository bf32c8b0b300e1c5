/*
 * Declares a helper that synchronizes lookup item lists within a given context session.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductConfigurationSessionHelper
    {
        void SyncLookupItemListsInSession(IContextSession contextSession);
    }
}
