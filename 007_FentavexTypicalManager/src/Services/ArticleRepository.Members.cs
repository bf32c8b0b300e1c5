using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The articles of a company standard, found by their article number, with the names and labels of the active
    /// article setting's fields.
    /// </summary>
    internal sealed partial class ArticleRepository
    {
        private CompanyStandard Standard => serviceContainer.DataContext.CompanyStandard;

        /// <summary>A catalogue standard with its API key set.</summary>
        public bool IsConnected => IsCompanyStandard && !string.IsNullOrEmpty(Standard.ArticleApiKey);

        public XPCollection<Article> GetArticles() => GetArticles(ContextSession);

        /// <summary>The active standard's articles in the session's unit of work.</summary>
        public XPCollection<Article> GetArticles(IContextSession session)
            => new XPCollection<Article>(PersistentCriteriaEvaluationBehavior.InTransaction, serviceContainer.DataService.GetUnitOfWork(session), CriteriaOperator.Parse("CompanyStandard = ?", Standard));

        public Article CreateArticle(ICompanyStandard company) => new Article(CurrentSession) { CompanyStandard = (CompanyStandard)company };

        public Article CreateArticle(Article source, ICompanyStandard company) => (Article)source.Copy(CreateArticle(company));

        public Article LoadArticle(string articleCode, ICompanyStandard company) => LoadArticle(CurrentSession, articleCode, company);

        /// <summary>The company's article with that number; null without one.</summary>
        public Article LoadArticle(Session session, string articleCode, ICompanyStandard company)
            => new XPCollection<Article>(PersistentCriteriaEvaluationBehavior.InTransaction, session,
                CriteriaOperator.Parse("CompanyStandard = ? And Article_number = ?", company, articleCode)).FirstOrDefault();

        public string GetSettingFieldName(ArticleSettingFields field) => FindSettingField(field.ToString())?.FieldName ?? field.ToString();

        /// <summary>The field's display name in the active setting; its name without one.</summary>
        public string GetSettingFieldLabel(ArticleSettingFields field)
        {
            var label = FindSettingField(field.ToString())?.DisplayName;
            return string.IsNullOrEmpty(label) ? field.ToString() : label;
        }

        public string NormalizeArticleCode(string articleCode) => articleCode?.Trim();

        public string FormatArticleCode(string articleCode) => NormalizeArticleCode(articleCode);

        /// <summary>The code as a criteria string literal holds it: quotes doubled.</summary>
        public string EscapeArticleCode(string articleCode) => articleCode?.Replace("'", "''");

        public bool HasArticles(ICompanyStandard company) => company.Articles.Any();

        public IEnumerable<IArticleSettingField> GetSettingFields(IArticleSetting setting) => setting?.ArticleFieldSettings ?? Enumerable.Empty<IArticleSettingField>();

        /// <summary>Per used article number, the attributes that use it; the sum of all.</summary>
        public int CountArticleUsages(IEnumerable<IArticle> articles, ref Dictionary<string, int> usages)
        {
            foreach (var article in articles.Where(a => a.ArticleAttributes.Any()))
                usages[article.Article_number] = article.ArticleAttributes.Count();
            return usages.Values.Sum();
        }

        public bool ArticleExists(string articleCode) => FindArticle(articleCode) != null;

        public bool ArticleExists(string articleCode, IContextSession session) => FindArticle(articleCode, session) != null;

        public IArticle FindArticle(string articleCode) => FindArticle(articleCode, ContextSession);

        public IArticle FindArticle(string articleCode, IContextSession session) => LoadArticle(serviceContainer.DataService.GetUnitOfWork(session), articleCode, Standard);

        public IReadOnlyCollection<IAttributeArticle> GetAttributeArticles(Article article) => article.ArticleAttributes.ToList();

        public IReadOnlyCollection<AttributeArticle> GetAttributeArticleEntities(Article article) => article.ArticleAttributes.ToList();

        /// <summary>The active article setting's field of that name.</summary>
        public IArticleSettingField FindSettingField(string name)
            => GetSettingFields(serviceContainer.DataContext.ArticleSetting).FirstOrDefault(f => f.FieldName == name);

        public void DeleteArticles(ICompanyStandard company) => ((CompanyStandard)company).Articles.ToList().ForEach(DeleteArticle);

        public void DeleteArticle(Article article) => article.Delete();

        /// <summary>An article number must have text.</summary>
        public ValidationResultDto ValidateArticle(string articleCode)
            => ValidationResultDto.Create(string.IsNullOrWhiteSpace(articleCode) ? MessageCatalog.Lookup(App.ResourceKeys.Input_RequiredField) : null);
    }
}
