/*
 * Models an attribute whose value is an article together with a count, built on AttributeBase.
 * Generic attribute code sets the value through Apply, which accepts only an Article. Copy creates
 * a new instance in the same session and hands it to the copy routine of the base class.
 * TransferFields carries Count and the article over, and ResolveReferences maps the article
 * reference through the transfer info.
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
    /// An attribute that names an article and how many of it.
    /// </summary>
    public class AttributeArticle : AttributeBase, IAttributeArticle
    {
        internal const string TYPE_DISPLAY_STRING = "Article attribute";
        internal const string TYPE_ID_STRING = "ATTARTICLE";

        /// <summary>
        /// Any int is stored, including zero and negative numbers; this class makes no range check.
        /// </summary>
        [Persistent("Count")]
        private int fCount;
        /// <summary>
        /// Paired with the Article side through the Article-AttributeArticle association name.
        /// </summary>
        [Persistent("Article"), Association("Article-AttributeArticle")]
        private Article fArticle;

        public AttributeArticle(Session session) : base(session) { }

        public AttributeArticle(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fCount")]
        public int Count { get => fCount; set => SetPropertyValue(nameof(Count), ref fCount, value); }

        [PersistentAlias("fArticle")]
        public Article Article { get => fArticle; set => SetPropertyValue(nameof(Article), ref fArticle, value); }

        /// <summary>
        /// Read-only mirrors of Count and Article for callers that use the persistent names.
        /// </summary>
        public int PersistentCount => Count;
        public IArticle PersistentArticle => Article;
        /// <summary>
        /// Explicit interface member that reads and writes through Count, so interface writes still
        /// go through SetPropertyValue.
        /// </summary>
        int IAttributeArticle.Count { get => Count; set => Count = value; }
        protected internal override string ComputeTypeAsString() => TYPE_DISPLAY_STRING;
        /// <summary>
        /// Uses a soft cast: null, or any value that is not an Article, clears the article; for
        /// example Apply("x") sets Article to null.
        /// </summary>
        protected override void Apply(object value) => Article = value as Article;
        /// <summary>
        /// The new object shares this session and is passed to the base Copy overload.
        /// </summary>
        public override ICopyable Copy() => Copy(new AttributeArticle(Session));

        IArticle IAttributeArticle.Article => Article;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeArticle)source;
            var to = (AttributeArticle)copy;
            to.fCount = from.fCount;
            // The article reference is copied as it stands; mapping it to another object is left
            // to ResolveReferences.
            to.fArticle = from.fArticle;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fArticle != null) Article = transferInfo.LookUpItem(fArticle);
        }
    }
}
