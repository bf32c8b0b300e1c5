/*
 * Declares the connector's operations: article lookup by number or reference id, custom field and
 * content language lists, connection and API key checks, and identifiers of articles changed since
 * a date.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface IBeeFinityConnector
    {
        string Language { get; set; }
        void OpenBeeFinity(string articleNumber);
        IArticleDto GetArticleByArticleNumber(string articleNumber);
        IArticleDto GetArticleByRefId(string refId);
        ICustomFieldDto[] GetCustomFields();
        bool ValidateConnection();
        string ValidateApiKey(string apiKey);
        string GetCompanyName();
        IEnumerable<string> GetContentLanguages();
        ArticleIdentifierDto[] GetArticleIdentifierDtosByDate(System.DateTime lastChangedDate);
    }
}
