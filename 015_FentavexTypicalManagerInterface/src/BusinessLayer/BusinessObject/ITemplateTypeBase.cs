/*
 * Base template type: a name, root and in-use flags, and a root library Guid, plus an object id.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITemplateTypeBase : IFentavexOid
    {
        string Name { get; }
        bool IsRoot { get; }
        bool InUse { get; }
        System.Guid RootLibraryId { get; }
    }
}
