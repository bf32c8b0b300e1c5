/*
 * Defines the identifiers an article can carry; only Id is not nullable.
 */
using System;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface IArticleIdentifierDto
    {
        int Id {get; set;}
        long? GTIN { get; set; }
        int? TwoBaId { get; set; }
        Guid? BfId { get; set; }
        string ErpNumber { get; set; }
    }
}
