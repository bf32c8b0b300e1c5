/*
 * Abstract base for a project's locations. It holds a name and description and acts as owner for
 * linked items. Subclasses supply how the project is found and whether the location is linked to
 * its owner. TransferFields copies the name and description raw, for both the copy and the
 * transfer paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A location of a project: electrical, logical or SCADA.
    /// </summary>
    public abstract class LocationBase : FentavexOid, ILocationBase, ILinkedOwner
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;

        protected LocationBase(Session session) : base(session) { }

        protected LocationBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        /// <summary>
        /// The definition id is the object's own GlobalId.
        /// </summary>
        public Guid DefinitionId => GlobalId;
        /// <summary>The project this location belongs to, through its top location.</summary>
        protected abstract Project ResolveProject();
        /// <summary>Whether this location is linked to its owner.</summary>
        protected abstract bool IsLinkedToOwner();

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Subclasses rely on this call for the shared fields before they copy their own.
            base.TransferFields(source, copy, transferInfo);
            var from = (LocationBase)source;
            var to = (LocationBase)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
        }
    }
}
