/*
 * Runs the article sync against a local catalogue server that serves a JSON file. The test writes
 * the file, starts the server on a free port, loads the connector module and points its URL
 * provider at the server. It then makes a standard whose article source and key match the file.
 * After SyncAllArticles, the article with a matching number takes over the catalogue fields, the
 * other article is left alone, and a sync date is set.
 */
using System;
using System.IO;
using BeeFinityServer;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Connector.BeeFinity;
using Fentavex.TypicalManager.Connector.BeeFinity.Connector;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The article sync as the kernel binds it, against the catalogue stand-in on this machine.
    /// </summary>
    public class ArticleSyncServiceTests
    {
        [Fact]
        public void SyncTakesOverTheCatalogueFieldsOfEachArticleOfTheSameNumber()
        {
            string dataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            // The JSON is written with single quotes inside a verbatim string, and the Replace
            // turns them into double quotes. The apiKey matches the standard's ArticleApiKey
            // below, and articleNumber A-1 matches the relay.
            File.WriteAllText(dataFile, @"{ 'apiKey': 'key-1', 'company': { 'name': 'Acme', 'contentLanguages': [ 'en' ] }, 'customFields': [],
  'articles': [ { 'id': 1, 'bfId': '22222222-2222-2222-2222-222222222222', 'articleNumber': 'A-1', 'description': 'Relay', 'gtin': 4000000000001 } ] }".Replace('\'', '"'));
            using (var server = new CatalogueServer(dataFile, CatalogueServer.FreePort()))
            {
                server.Start();
                var uow = ServiceStore.Open().UnitOfWork;
                DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBeeFinity());
                ((BeeFinityUrlProvider)ServiceLocator.Resolve<IBeeFinityUrlProvider>()).BaseAddress = server.Url;
                var standard = new CompanyStandard(uow) { Name = "CS", ArticleSource = ArticleSource.BeeFinity, ArticleApiKey = "key-1" };
                var relay = new Article(uow) { Article_number = "A-1", Description1 = "old" };
                var own = new Article(uow) { Article_number = "Z-9", Description1 = "own" };
                standard.Articles.Add(relay);
                standard.Articles.Add(own);
                ApplicationContext.Instance.CompanyStandard = standard;
                try
                {
                    var sync = ServiceLocator.Resolve<IArticleSyncService>();
                    // Checked before syncing, so a failure here points to the standard's settings
                    // and not to the sync itself.
                    Assert.True(sync.IsSyncActive);

                    sync.SyncAllArticles();

                    // description goes to Description1, the numeric gtin becomes the EAN_code
                    // text, and bfId becomes ExternalRefId.
                    Assert.Equal(("Relay", "4000000000001", "22222222-2222-2222-2222-222222222222"), (relay.Description1, relay.EAN_code, relay.ExternalRefId));
                    // Z-9 is not in the file, so its own text stays.
                    Assert.Equal("own", own.Description1);
                    Assert.NotEqual(default(DateTime), standard.ArticleApiSyncDate);
                }
                finally
                {
                    ApplicationContext.Instance.CompanyStandard = null;
                }
            }
        }
    }
}
