/*
 * Declares the contract for articles held as DevExpress XPO objects. It covers reading, creating,
 * copying from a source, loading by code, counting usage, validating and deleting them, plus
 * helpers that normalize, format or escape article codes and name the fields of an article
 * setting. Most reads and lookups come in pairs: one form takes no session, and the other takes an
 * IContextSession or XPO Session so callers already holding a session can pass it in. The
 * connector is settable on an existing instance.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services;

public interface IArticleRepository
{
    IBeeFinityConnector BeeFinityConnector { get; set; }
    bool IsConnected { get; }
    XPCollection<Article> GetArticles();
    XPCollection<Article> GetArticles(IContextSession session);
    Article CreateArticle(ICompanyStandard company);
    Article CreateArticle(Article source, ICompanyStandard company);
    Article LoadArticle(string articleCode, ICompanyStandard company);
    Article LoadArticle(Session session, string articleCode, ICompanyStandard company);
    string GetSettingFieldName(ArticleSettingFields field);
    string NormalizeArticleCode(string articleCode);
    string GetSettingFieldLabel(ArticleSettingFields field);
    string FormatArticleCode(string articleCode);
    string EscapeArticleCode(string articleCode);
    bool HasArticles(ICompanyStandard company);
    IEnumerable<IArticleSettingField> GetSettingFields(IArticleSetting setting);
    /// <summary>
    /// The usage map is passed by ref, so callers must pass an assignable variable, and the
    /// implementation may leave a different dictionary in it than the one passed.
    /// </summary>
    int CountArticleUsages(IEnumerable<IArticle> articles, ref Dictionary<string, int> usages);
    bool ArticleExists(string articleCode);
    bool ArticleExists(string articleCode, IContextSession session);
    IArticle FindArticle(string articleCode);
    IArticle FindArticle(string articleCode, IContextSession session);
    IReadOnlyCollection<IAttributeArticle> GetAttributeArticles(Article article);
    IReadOnlyCollection<AttributeArticle> GetAttributeArticleEntities(Article article);
    IArticleSettingField FindSettingField(string name);
    void DeleteArticles(ICompanyStandard company);
    void DeleteArticle(Article article);
    ValidationResultDto ValidateArticle(string articleCode);
}
