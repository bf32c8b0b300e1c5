/*
 * Stores one attribute's value for one product instance as a single row, with one column for each
 * value kind: a flag, a text, an identity text, a nullable number, an article with a count and a
 * selected look-up id. Every row carries all of these columns. The row points to its AttributeBase
 * definition and to the owning InstanceProductDE, and both links are XPO associations. The display
 * type and the sequence number come from the definition, and the owner id comes from the instance
 * product. For copying, TransferFields copies the raw fields, and ResolveReferences then maps the
 * copied references through the transfer info.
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
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Persistent value of one attribute for one product instance.
    /// </summary>
    [Persistent("InstanceAttribute")]
    public class InstanceAttributeDE : FentavexGuid<InstanceAttributeDE>, IInstanceAttribute
    {
        [Persistent("BoolValue")]
        private bool fBoolValue;
        [Persistent("TextValue")]
        private string fTextValue;
        [Persistent("IdentityValue")]
        private string fIdentityValue;
        /// <summary>
        /// Nullable, so "no number entered" stays distinct from a stored 0.
        /// </summary>
        [Persistent("NumericValue")]
        private double? fNumericValue;
        [Persistent("ArticleCount")]
        private int fArticleCount;
        /// <summary>
        /// A new row holds Guid.Empty here until a look-up item is assigned.
        /// </summary>
        [Persistent("SelectedLookUpItemValue")]
        private Guid fSelectedLookUpItemValue;
        [Persistent("ArticleValue")]
        private Article fArticleValue;
        /// <summary>
        /// Pairs with a collection of the same association name on AttributeBase, so XPO keeps both
        /// sides of the link in step.
        /// </summary>
        [Persistent("AttributeBase"), Association("InstanceAttribute-AttributeBase")]
        private AttributeBase fAttributeBase;
        /// <summary>
        /// Other side of InstanceProductDE.InstanceAttributes. That collection is Aggregated, so
        /// deleting the instance product also deletes this row.
        /// </summary>
        [Persistent("InstanceProduct"), Association("InstanceProduct-InstanceAttribute")]
        private InstanceProductDE fInstanceProduct;

        public InstanceAttributeDE(Session session) : base(session) { }

        public InstanceAttributeDE(Session session, Guid id) : base(session, id) { }

        public InstanceAttributeDE(Session session, InstanceAttributeDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fBoolValue")]
        public bool BoolValue { get => fBoolValue; set => SetPropertyValue(nameof(BoolValue), ref fBoolValue, value); }

        [PersistentAlias("fTextValue")]
        public string TextValue { get => fTextValue; set => SetPropertyValue(nameof(TextValue), ref fTextValue, value); }

        [PersistentAlias("fIdentityValue")]
        public string IdentityValue { get => fIdentityValue; set => SetPropertyValue(nameof(IdentityValue), ref fIdentityValue, value); }

        [PersistentAlias("fNumericValue")]
        public double? NumericValue { get => fNumericValue; set => SetPropertyValue(nameof(NumericValue), ref fNumericValue, value); }

        [PersistentAlias("fArticleCount")]
        public int ArticleCount { get => fArticleCount; set => SetPropertyValue(nameof(ArticleCount), ref fArticleCount, value); }

        [PersistentAlias("fSelectedLookUpItemValue")]
        public Guid SelectedLookUpItemValue { get => fSelectedLookUpItemValue; set => SetPropertyValue(nameof(SelectedLookUpItemValue), ref fSelectedLookUpItemValue, value); }

        [PersistentAlias("fArticleValue")]
        public Article ArticleValue { get => fArticleValue; set => SetPropertyValue(nameof(ArticleValue), ref fArticleValue, value); }

        [PersistentAlias("fAttributeBase")]
        public AttributeBase AttributeBase { get => fAttributeBase; set => SetPropertyValue(nameof(AttributeBase), ref fAttributeBase, value); }

        [PersistentAlias("fInstanceProduct")]
        public InstanceProductDE InstanceProduct { get => fInstanceProduct; set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProduct, value); }

        public override string TypeDisp => AttributeBase?.TypeDisp;
        /// <summary>
        /// Gives -1 when no attribute definition is attached, so the value can never be mistaken
        /// for a real sequence number.
        /// </summary>
        public int SequenceNumber => AttributeBase?.SequenceNumber ?? -1;
        /// <summary>
        /// Uses the owning record's GlobalId, which InstanceProductDE also exposes as its
        /// DefinitionId. Gives Guid.Empty for a row without an owner.
        /// </summary>
        public Guid OwnerDefinitionId => InstanceProduct?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => InstanceProduct;

        /// <summary>
        /// Assigns the backing fields directly and skips SetPropertyValue, so no change
        /// notifications fire during the copy. After this step the copy's references still point at
        /// the source's objects.
        /// </summary>
        protected override void TransferFields(InstanceAttributeDE from, InstanceAttributeDE copy, ITransferInfo transferInfo)
        {
            // Runs first, so the fields handled by the base class are copied before this class's
            // own fields.
            base.TransferFields(from, copy, transferInfo);
            copy.fBoolValue = from.fBoolValue;
            copy.fTextValue = from.fTextValue;
            copy.fIdentityValue = from.fIdentityValue;
            copy.fNumericValue = from.fNumericValue;
            copy.fArticleCount = from.fArticleCount;
            copy.fSelectedLookUpItemValue = from.fSelectedLookUpItemValue;
            copy.fArticleValue = from.fArticleValue;
            copy.fAttributeBase = from.fAttributeBase;
            copy.fInstanceProduct = from.fInstanceProduct;
        }

        /// <summary>
        /// Reads this object's own fields, so it only has something to map once TransferFields has
        /// copied the source's references in. Each non-null reference is replaced by what
        /// transferInfo.LookUpItem returns for it, through the property setter. A null reference
        /// stays null.
        /// </summary>
        protected override void ResolveReferences(InstanceAttributeDE source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fArticleValue != null) ArticleValue = transferInfo.LookUpItem(fArticleValue);
            if (fAttributeBase != null) AttributeBase = transferInfo.LookUpItem(fAttributeBase);
            if (fInstanceProduct != null) InstanceProduct = transferInfo.LookUpItem(fInstanceProduct);
        }
    }
}
