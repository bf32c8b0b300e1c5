/*
 * Keeps, per company standard, which article field settings apply, as a persisted XPO object. The
 * object points to its CompanyStandard. Its aggregated ArticleFieldSettings collection holds
 * ArticleSettingField children that point back through the matching association name. Copying
 * follows the transfer pattern of the base class: TransferFields copies the raw reference, and
 * ResolveReferences maps it through the transfer info.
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
    /// The article fields a company standard shows and imports.
    /// </summary>
    public class ArticleSetting : FentavexOid, IArticleSetting
    {
        internal const string TYPE_DISPLAY_STRING = "Article setting";
        internal const string TYPE_ID_STRING = "ARTSETTING";

        /// <summary>
        /// The association name pairs this reference with the CompanyStandard side, so the two ends
        /// describe the same link.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-ArticleSetting")]
        private CompanyStandard fCompanyStandard;

        public ArticleSetting(Session session) : base(session) { }

        public ArticleSetting(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Aggregated, so XPO deletes the field settings together with this object; each child's
        /// fArticleSetting is the other end of this association.
        /// </summary>
        [Association("ArticleSetting-ArticleSettingField"), Aggregated]
        public XPCollection<ArticleSettingField> ArticleFieldSettings => GetCollection<ArticleSettingField>(nameof(ArticleFieldSettings));

        /// <summary>
        /// Exposes the same XPO collection through the interface as a plain IEnumerable.
        /// </summary>
        IEnumerable<IArticleSettingField> IArticleSetting.ArticleFieldSettings => ArticleFieldSettings;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ArticleSetting)source;
            var to = (ArticleSetting)copy;
            // Writes the field directly and skips SetPropertyValue, so no change is raised; at
            // this point the copy still refers to the source's company standard.
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A null reference stays null; otherwise it is replaced with what
            // transferInfo.LookUpItem returns for it, assigned through the setter so the change is
            // tracked.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
