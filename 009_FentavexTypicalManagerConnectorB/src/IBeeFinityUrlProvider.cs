/*
 * Builds the URI string for each kind of connector request, one method per endpoint, from values
 * such as an article number, reference id, date or company name.
 */
using System;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface IBeeFinityUrlProvider
    {
        string GetUri_ArticleById(string articleNumber);
        string GetUri_ArticleByRefId(string refId);
        string GetUri_ArticlesByLastChangedDate(DateTime lastChangedDate);
        string GetUri_ArticleCustomFieldValues(string articleRefId);
        string GetUri_CompanyNameCurrent();
        string GetUri_CustomFields();
        string GetUri_OpenApplication(string companyName);
        string GetUri_OpenApplicationByArticle(string articleNumber);
    }
}
