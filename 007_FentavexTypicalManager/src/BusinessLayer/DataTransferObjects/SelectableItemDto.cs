using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
    /// <summary>
    /// An item of an instance product with its selection in the product configuration.
    /// </summary>
    public class SelectableItemDto : ISelectableItemDto
    {
        public ISelectableInstance SelectableInstance { get; set; }
        public Guid InstanceProductGlobalId { get; set; }
        public bool IsSelected { get; set; }
    }
}
