/*
 * A catalogue custom field: the mapper matches settings by RefId, and Type selects boolean
 * formatting.
 */
using System;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;

namespace Fentavex.TypicalManager.Connector.BeeFinity
{
    public class CustomFieldDto : ICustomFieldDto
    {
        public Guid RefId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
