/*
 * Handles an article attribute: an article plus a count, kept together so a missing article means
 * a count of 0 and a set article has a count of at least 1. Apply turns an incoming value into an
 * article, then either links or unlinks it through the linker service or stores it directly
 * through ApplyArticle. ApplyArticle sends the value to the attribute relation when there is one,
 * and otherwise stores it, runs the trigger command and refreshes a relation this attribute feeds.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal sealed class InstanceAttributeArticle : InstanceAttribute<AttributeArticle>,
		IAttributeArticle, IArticleHandler
	{
		internal InstanceAttributeArticle(IInstanceAttribute e) : base(e) { }
		internal InstanceAttributeArticle(AttributeArticle e, InstanceProduct x) : base(e, x) { }

		public int Count
		{
			get => this.GetCountOrDefault(ArticleCount);
			// Writes pass through the persistence lock helper, which ends in SetCount.
			set => this.SetPropertyValueWithPersistenceLock(value, SetCount);
		}
		public Article Article => this.GetArticleOrDefault(ArticleValue);
		IArticle IAttributeArticle.Article => Article;
		/// <summary>
		/// The raw stored article, without the default that Article applies.
		/// </summary>
		Article IArticleHandler.Article2 => ArticleValue;
		IArticle IAttributeArticle.PersistentArticle => ArticleValue;
		int IAttributeArticle.PersistentCount => ArticleCount;

		protected override void Apply(object value)
		{
			// A value that is already an Article is used as it is; otherwise an article may be
			// loaded from the repository by the value's text and the company standard.
			Article article = value as Article;
			if (article == null && StringChecks.IsBlank(StringChecks.IsBlank(value)))
				article = ServiceLocator.Get<IArticleRepository>().LoadArticle(value.ToString(), CompanyStandardAccessor.CompanyStandard);

			// When the data entity is an InstanceAttributeDE, the value goes through the linker; a
			// null article unlinks the current one.
			if (UseLinkStrategyForPersistingValue)
			{
				if (article == null)
					ContextAccessor<ServiceHub>.Instance.LinkerService.UnLink(Article, this);
				else
					ContextAccessor<ServiceHub>.Instance.LinkerService.Link(article, this);
			}
			else
				((IArticleHandler)this).ApplyArticle(article);
		}
		private bool UseLinkStrategyForPersistingValue => DataEntity is DataLayer.DataEntities.InstanceAttributeDE;
		void IArticleHandler.ApplyArticle(Article value)
		{
			// With a relation, the value is set on the relation and no local data is written.
			if (HasRelation)
				((IAttributeValue)AttributeRelation).ValueAsObject = value;
			else
			{
				// Creating the entity first makes the writes in SetArticle take effect even when
				// the attribute is not selected.
				EnsureDataEntityExists();
				this.SetArticle(value);
				this.ExecuteTriggerCommand(true, true);

				if (IsAttributeRelationValue)
					AttributeRelation.RefreshAttributeBases();
			}
		}

		/// <summary>
		/// Example: setting an article while Count is 0 raises it to 1, a Count of 3 stays 3, and
		/// clearing the article sets Count to 0.
		/// </summary>
		void SetArticle(Article value)
		{
			ArticleValue = value;
			if (value == null)
				Count = 0;
			else if (Count <= 0)
				Count = 1;
		}
		void SetCount(int value) => ArticleCount = value;
	}
}
