/*
 * Contract for attribute definition controllers that hold a settable context session.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionBaseController
    {
        IContextSession ContextSession { get; set; }

    }
}
