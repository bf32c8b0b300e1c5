/*
 * Declares the contract for synchronizing articles through an IBeeFinityConnector. It covers
 * fetching an external article by code, listing pending codes, applying an IArticleDto onto a
 * local article, starting and stopping a run, recording per-article errors and returning a summary
 * as JSON with errors. Progress is exposed through ProgressController.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services;

public interface IArticleSynchronizer
{
    IGuiProgressController ProgressController { get; }
    bool IsSynchronizing { get; }
    IBeeFinityConnector BeeFinityConnector { get; set; }
    IArticleDto GetExternalArticle(string articleCode);
    string GetSyncToken();
    IEnumerable<string> GetPendingArticleCodes();
    IArticle UpdateArticle(IArticle article, IArticleDto articleDto);
    IList<IArticleSettingExternalField> GetExternalFields();
    void StartSync();
    void StopSync();
    void RecordSyncError(string articleCode, string message);
    (string JsonString, IEnumerable<string> Errors) GetSyncSummary();
    string GetExternalFieldName(string fieldName);
}
