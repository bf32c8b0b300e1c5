/*
 * A settable data holder that links a selectable instance and an instance product Guid to a
 * selected flag.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface ISelectableItemDto
    {
        ISelectableInstance SelectableInstance { get; set; }
        System.Guid InstanceProductGlobalId { get; set; }
        bool IsSelected { get; set; }
    }
}
