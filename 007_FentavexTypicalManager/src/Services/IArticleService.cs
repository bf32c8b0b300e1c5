using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The articles of the company standard: look-up by number, creation, import and the field
    /// names of the article settings.
    /// </summary>
    public interface IArticleService
    {
        /// <summary>
        /// True when the article catalogue cannot be reached.
        /// </summary>
        bool ServiceUnavailable { get; }

        XPCollection<Article> GetArticles();

        XPCollection<Article> GetArticles(IContextSession contextSession);

        XPCollection<Article> GetArticlesForIE();

        IArticle GetArticleByID(string articleId);

        IArticle GetArticleByID(string articleId, IContextSession contextSession);

        bool ArticleExists(string articleId);

        bool ArticleExists(string articleId, IContextSession contextSession);

        Article GetArticle(Session session, string articleNumber, CompanyStandard companyStandard);

        Article GetByField(string value, ICompanyStandard companyStandard);

        Article GetNewArticle(CompanyStandard companyStandard);

        void AddNewArticle(Article article, ICompanyStandard companyStandard);

        void Save(Article article);

        /// <summary>
        /// Null for a valid article number, else the reason it is not.
        /// </summary>
        IValidationResult ValidateArticleNumber(string articleNumber);

        int CountArticleReferences(IEnumerable<Article> articles, ref Dictionary<string, int> usedArticles);

        IList GetArticleSettingFields(IArticleSetting articleSetting);

        string GetArticleFieldDisplayName(string fieldName);

        string GetArticleFieldTypicalDisplayName(string fieldName);
    }
}
