using System;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Describes a library product by its definition Guid and the product itself, both read-only,
    /// plus a user Guid and a last-modified time, both settable.
    /// </summary>
    public interface ILibraryProductInfo
    {
        Guid ProductDefinitionId { get; }
        Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ILibraryProduct LibraryProduct { get; }
        Guid UserId { get; set; }
        DateTime LastModified { get; set; }
    }
}
