/*
 * Declares a read-only selected flag shared by products, typical selections, and product interface
 * selections and their attributes.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectable
    {
        bool Selected { get; }
    }
}
