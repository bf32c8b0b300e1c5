/*
 * Product interface value with function match, tag id, the Guid of its source selection interface,
 * a default value source and per-attribute inherit flags keyed by Guid. AttributeInherit has no
 * initializer, so it stays null until assigned.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal class ProductInterfaceValue : IInterfaceAttributeSource
    {
        public string FunctionMatch { get; set; }
        public string TagId { get; set; }
        public Guid SourceSelectionProductInterfaceId { get; set; }
        public ISelectionProductInterface DefaultValueSource { get; set; }
        public Dictionary<Guid, bool> AttributeInherit { get; set; }
    }
}
