/*
 * Gives attribute-definition controllers one shared ContextSession: the explicit interface
 * property reads and writes the protected auto-property, so interface callers and subclasses see
 * the same value.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public abstract class AttributeDefinitionBaseController : BaseController<AttributeBase>,
        IAttributeDefinitionBaseController
    {
        IContextSession IAttributeDefinitionBaseController.ContextSession
        {
            get => ContextSession;
            set => ContextSession = value;
        }

        protected IContextSession ContextSession { get; set; }
    }
}
