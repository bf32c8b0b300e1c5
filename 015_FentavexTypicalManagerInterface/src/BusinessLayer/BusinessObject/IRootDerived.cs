/*
 * Declares an object that is either a root or derived from one, identified by definition and root
 * library ids. It can produce a derived IRootDerived from transfer information and carries a
 * DevExpress XPO session and data layer.
 */
using System;
using DevExpress.Xpo.Helpers;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IRootDerived : ISessionProvider, IDataLayerProvider
    {
        bool IsRoot { get; }
        bool IsDerived { get; }

        Guid DefinitionId { get; }
        Guid RootLibraryId { get; }

        IRootDerived Derive(ITransferInfo transferInfo);
    }
}
