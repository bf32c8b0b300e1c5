/*
 * Abstract base for libraries that share one table with their subclasses and aggregate modules,
 * I/O stations and I/O units. A new library starts as its own root because its root library id is
 * set to its own GlobalId, while a loaded library keeps its stored value. SetRootLibraryId is the
 * only way to change the root id afterwards.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A library of modules, I/O stations and I/O units: the company standard or a project.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class Library : FentavexOid, ILibrary
    {
        [Persistent("OwnerDefinitionId")]
        private Guid fOwnerDefinitionId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;

        protected Library(Session session) : base(session)
        {
            // IsLoading is true while XPO materializes a stored object. Skipping the assignment
            // then keeps the persisted root id from being overwritten by this object's own id.
            if (!IsLoading) fRootLibraryId = GlobalId;
        }

        protected Library(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public Guid DefinitionId => GlobalId;

        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId { get => fOwnerDefinitionId; internal set => SetPropertyValue(nameof(OwnerDefinitionId), ref fOwnerDefinitionId, value); }

        /// <summary>
        /// A read-only property. Changes go through SetRootLibraryId, so they still raise a change
        /// notification under the RootLibraryId name.
        /// </summary>
        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId => fRootLibraryId;

        public void SetRootLibraryId(Guid rootLibraryId) => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, rootLibraryId);

        /// <summary>
        /// All three collections are aggregated, so their items are deleted with the library.
        /// </summary>
        [Association("Library-ModuleBase"), Aggregated]
        public XPCollection<ModuleBase> Modules => GetCollection<ModuleBase>(nameof(Modules));

        [Association("Library-IoStation"), Aggregated]
        public XPCollection<IoStation> IoStations => GetCollection<IoStation>(nameof(IoStations));

        [Association("Library-IoUnitBase"), Aggregated]
        public XPCollection<IoUnitBase> IoUnitBases => GetCollection<IoUnitBase>(nameof(IoUnitBases));

        IEnumerable<IModuleBase> ILibrary.Modules => Modules;
        IEnumerable<IIoStation> ILibrary.IoStations => IoStations;
        IEnumerable<IIoUnitBase> ILibrary.IoUnitBases => IoUnitBases;
    }
}
