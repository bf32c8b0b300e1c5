/*
 * Binds IPropertiesController to ISelectionProductInterfaceAttribute, named through the enclosing
 * namespace, with no added members.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductInterfaceAttributePropertiesController : IPropertiesController<Interface.BusinessLayer.BusinessObject.ISelectionProductInterfaceAttribute>
    {
    }
}
