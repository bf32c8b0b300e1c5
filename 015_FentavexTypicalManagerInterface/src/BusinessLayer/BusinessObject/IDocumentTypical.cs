/*
 * A document level that carries a read-only name.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IDocumentTypical : IDocumentLevel, IFentavexOid, ILinked
    {
        string Name { get; }
    }
}
