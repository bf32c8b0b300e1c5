/*
 * Gives the article screens a facade over the article repository; most members forward directly.
 * The context-session overloads let a caller read within its own unit of work. A new article is
 * attached to the company standard's session, and nothing is persisted until Save. The
 * display-name helpers reload the setting fields of the application's current article setting on
 * every call, and translate between field names and labels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The article screens' access to the articles of the active company standard, through the article repository.
    /// </summary>
    internal sealed class ArticleService : IArticleService
    {
        /// <summary>
        /// Injected repository through which every article query and validation passes.
        /// </summary>
        private readonly IArticleRepository fArticles;

        public ArticleService(IArticleRepository articles) => fArticles = articles;

        /// <summary>A standard that takes its articles from the catalogue, without the catalogue's key.</summary>
        public bool ServiceUnavailable => ApplicationContext.Instance.IsArticleEnabled && !fArticles.IsConnected;

        public XPCollection<Article> GetArticles() => fArticles.GetArticles();

        public XPCollection<Article> GetArticles(IContextSession contextSession) => fArticles.GetArticles(contextSession);

        /// <summary>
        /// Import and export read the same full collection as GetArticles.
        /// </summary>
        public XPCollection<Article> GetArticlesForIE() => fArticles.GetArticles();

        public IArticle GetArticleByID(string articleId) => fArticles.FindArticle(articleId);

        public IArticle GetArticleByID(string articleId, IContextSession contextSession) => fArticles.FindArticle(articleId, contextSession);

        public bool ArticleExists(string articleId) => fArticles.ArticleExists(articleId);

        public bool ArticleExists(string articleId, IContextSession contextSession) => fArticles.ArticleExists(articleId, contextSession);

        public Article GetArticle(Session session, string articleNumber, CompanyStandard companyStandard) => fArticles.LoadArticle(session, articleNumber, companyStandard);

        public Article GetByField(string value, ICompanyStandard companyStandard) => fArticles.LoadArticle(value, companyStandard);

        /// <summary>A new article of the standard, in the standard's session.</summary>
        public Article GetNewArticle(CompanyStandard companyStandard) => new Article(companyStandard.Session) { CompanyStandard = companyStandard };

        /// <summary>
        /// Only reassigns the standard, with no save. The cast throws InvalidCastException when the
        /// standard is not a CompanyStandard.
        /// </summary>
        public void AddNewArticle(Article article, ICompanyStandard companyStandard) => article.CompanyStandard = (CompanyStandard)companyStandard;

        public void Save(Article article) => article.Save();

        public IValidationResult ValidateArticleNumber(string articleNumber) => fArticles.ValidateArticle(articleNumber);

        /// <summary>
        /// usedArticles is passed by ref so the repository can fill or replace the dictionary the
        /// caller holds.
        /// </summary>
        public int CountArticleReferences(IEnumerable<Article> articles, ref Dictionary<string, int> usedArticles) => fArticles.CountArticleUsages(articles, ref usedArticles);

        /// <summary>
        /// ToList materializes the fields, so later changes to the settings do not alter the
        /// returned list.
        /// </summary>
        public IList GetArticleSettingFields(IArticleSetting articleSetting) => fArticles.GetSettingFields(articleSetting).ToList();

        /// <summary>A field's display name, or for a display name its field name; empty when neither.</summary>
        public string GetArticleFieldDisplayName(string fieldName) => OtherName(fieldName, f => f.DisplayName);

        /// <summary>As GetArticleFieldDisplayName, with the field's import name.</summary>
        public string GetArticleFieldTypicalDisplayName(string fieldName) => OtherName(fieldName, f => f.ImportMapFieldName);

        /// <summary>
        /// Looks the name up first as a field name; a match returns its label, or the name itself
        /// when that label is empty. Otherwise the name is treated as a label and that field's name
        /// is returned. Example: with field "Len" labelled "Length", "Len" gives "Length" and
        /// "Length" gives "Len".
        /// </summary>
        private string OtherName(string name, System.Func<IArticleSettingField, string> label)
        {
            var fields = fArticles.GetSettingFields(ApplicationContext.Instance.ArticleSetting).ToList();
            var field = fields.FirstOrDefault(f => f.FieldName == name);
            if (field != null) return string.IsNullOrEmpty(label(field)) ? name : label(field);
            // When two fields share a label, the first in list order wins. With no label match, a
            // name that is both an Article property and an ArticleSettingFields member comes back
            // unchanged; anything else gives empty text.
            return fields.FirstOrDefault(f => label(f) == name)?.FieldName
                   ?? (typeof(Article).GetProperty(name) != null && System.Enum.IsDefined(typeof(Interface.BusinessLayer.Enum.ArticleSettingFields), name) ? name : string.Empty);
        }
    }
}
