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
    /// The attribute definitions every panel of the company standard has.
    /// </summary>
    public class PanelDefinition : FentavexOid, IPanelDefinition
    {
        internal const string TYPE_DISPLAY_STRING = "Panel definition";
        internal const string TYPE_ID_STRING = "PANELDEF";

        [Persistent("CompanyStandard")]
        private CompanyStandard fCompanyStandard;

        public PanelDefinition(Session session) : base(session) { }

        public PanelDefinition(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        [Association("PanelDefinition_Attributes"), Aggregated]
        public XPCollection<AttributeBase> Attributes => GetCollection<AttributeBase>(nameof(Attributes));

        IEnumerable<IAttributeBase> IAttributeContainer.Attributes => Attributes;
        public IAttributeContainer TopAttributeContainer => this;
        public IList<IAttributeContainer> BottomAttributeContainers => new List<IAttributeContainer>();
        public Guid DefinitionId => GlobalId;
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;

        ICompanyStandard IPanelDefinition.CompanyStandard => CompanyStandard;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (PanelDefinition)source;
            var to = (PanelDefinition)copy;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
