/*
 * Stores one article field of an article setting as a persisted XPO object: the internal field
 * name, the name shown to users, the column name used on import, its ArticleType and a definition
 * Guid. Its fArticleSetting reference is the child end of the aggregated ArticleFieldSettings
 * collection of ArticleSetting. All public properties write through SetPropertyValue.
 * TransferFields copies the raw fields, and ResolveReferences maps the parent reference through
 * the transfer info. ExternalField lives only in memory.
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
    /// One article field: its display name, type and import column.
    /// </summary>
    public class ArticleSettingField : FentavexOid, IArticleSettingField
    {
        internal const string TYPE_DISPLAY_STRING = "Article setting field";
        internal const string TYPE_ID_STRING = "ARTSETFLD";

        [Persistent("FieldName")]
        private string fFieldName;
        [Persistent("DisplayName")]
        private string fDisplayName;
        /// <summary>
        /// Column name used to match imported data to this field; nothing in this class reads it.
        /// </summary>
        [Persistent("ImportMapFieldName")]
        private string fImportMapFieldName;
        [Persistent("Type")]
        private ArticleType fType;
        /// <summary>
        /// Child end of ArticleSetting.ArticleFieldSettings; assigning it through the property lets
        /// XPO move the object between the parents' collections.
        /// </summary>
        [Persistent("ArticleSetting"), Association("ArticleSetting-ArticleSettingField")]
        private ArticleSetting fArticleSetting;
        /// <summary>
        /// Stored as given and never generated here, so a new object keeps Guid.Empty until a value
        /// is set.
        /// </summary>
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;

        public ArticleSettingField(Session session) : base(session) { }

        public ArticleSettingField(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fFieldName")]
        public string FieldName { get => fFieldName; set => SetPropertyValue(nameof(FieldName), ref fFieldName, value); }

        [PersistentAlias("fDisplayName")]
        public string DisplayName { get => fDisplayName; set => SetPropertyValue(nameof(DisplayName), ref fDisplayName, value); }

        [PersistentAlias("fImportMapFieldName")]
        public string ImportMapFieldName { get => fImportMapFieldName; set => SetPropertyValue(nameof(ImportMapFieldName), ref fImportMapFieldName, value); }

        [PersistentAlias("fType")]
        public ArticleType Type { get => fType; set => SetPropertyValue(nameof(Type), ref fType, value); }

        [PersistentAlias("fArticleSetting")]
        public ArticleSetting ArticleSetting { get => fArticleSetting; internal set => SetPropertyValue(nameof(ArticleSetting), ref fArticleSetting, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        /// <summary>
        /// Not persisted and not copied by TransferFields, so it is empty again after a reload or
        /// on a copy.
        /// </summary>
        [NonPersistent]
        public IArticleSettingExternalField ExternalField { get; set; }

        /// <summary>
        /// Interface view of the parent; null while the field belongs to no setting.
        /// </summary>
        IArticleSetting IArticleSettingField.ArticleSetting => ArticleSetting;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ArticleSettingField)source;
            var to = (ArticleSettingField)copy;
            // Raw field copies skip SetPropertyValue; every persisted field is carried over,
            // including the parent reference, which ResolveReferences may replace.
            to.fFieldName = from.fFieldName;
            to.fDisplayName = from.fDisplayName;
            to.fImportMapFieldName = from.fImportMapFieldName;
            to.fType = from.fType;
            to.fArticleSetting = from.fArticleSetting;
            to.fDefinitionId = from.fDefinitionId;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only a non-null parent is mapped; the LookUpItem result goes through the setter, so
            // the association collections stay consistent.
            if (fArticleSetting != null) ArticleSetting = transferInfo.LookUpItem(fArticleSetting);
        }
    }
}
