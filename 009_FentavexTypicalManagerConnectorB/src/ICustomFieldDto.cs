/*
 * Describes a custom field definition: a Guid reference id, plus name and type as strings.
 */
using System;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface ICustomFieldDto
    {
        Guid RefId { get; set; }
        string Name { get; set; }
        string Type { get; set; }
    }
}
