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
    /// A kind of software template.
    /// </summary>
    public abstract class TemplateTypeSoftware : TemplateTypeBase, ITemplateTypeSoftware
    {
        protected TemplateTypeSoftware(Session session) : base(session) { }

        protected TemplateTypeSoftware(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [Association("TemplateTypeSoftware-SelectionTypicalSoftware")]
        public XPCollection<SelectionTypicalSoftware> SelectionTypicalSoftwares => GetCollection<SelectionTypicalSoftware>(nameof(SelectionTypicalSoftwares));

        public override bool InUse => SelectionTypicalSoftwares.Any() || base.InUse;
    }
}
