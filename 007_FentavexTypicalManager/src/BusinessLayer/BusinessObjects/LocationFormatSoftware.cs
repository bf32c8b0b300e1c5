/*
 * Abstract base of the logical and SCADA location formats. It holds the format's software template
 * types and exposes the level names and level descriptions of all of them as one flattened
 * sequence. Deletion is blocked while any project in the session has this format selected.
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
    /// The location format of software locations.
    /// </summary>
    public abstract class LocationFormatSoftware : LocationFormatBase, ILocationFormatSoftware
    {
        protected LocationFormatSoftware(Session session) : base(session) { }

        protected LocationFormatSoftware(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        /// <summary>
        /// Software template types of this format; the two flattened level sequences below are
        /// built from it on each read.
        /// </summary>
        [Association("LocationFormatSoftware-TemplateTypeSoftware")]
        public XPCollection<TemplateTypeSoftware> TemplateTypeSoftwares => GetCollection<TemplateTypeSoftware>(nameof(TemplateTypeSoftwares));

        /// <summary>
        /// The level names of the format's template types.
        /// </summary>
        public IEnumerable<LocationFormatLevelName> LocationFormatLevelNames => TemplateTypeSoftwares.SelectMany(t => t.LocationFormatLevelNames);

        /// <summary>
        /// The level descriptions of the format's template types.
        /// </summary>
        public IEnumerable<LocationFormatLevelDescription> LocationFormatLevelDescriptions => TemplateTypeSoftwares.SelectMany(t => t.LocationFormatLevelDescriptions);

        /// <summary>
        /// Queries every project in the session and is true when one selects this object as its
        /// logical or its SCADA format, whichever subtype this format actually is.
        /// </summary>
        public bool InUse => Session.Query<Project>().Any(p => p.SelectedLogicalLocationFormat == this || p.SelectedScadaLocationFormat == this);
        /// <summary>
        /// The in-use message takes priority; otherwise the base check decides.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();
    }
}
