/*
 * Each test gets its own temporary folder, a local CatalogueServer serving the JSON catalogue
 * written there, and a Ninject kernel built from the BeeFinity module. In that kernel the context
 * is replaced by a TestContext that holds the API key, and the URL provider is pointed at the
 * server, so the connectors it resolves talk only to the local catalogue. The tests cover checking
 * the key and the connection, looking up articles by number and by ref id, finding articles
 * changed since a date, mapping them onto interface proxies, and opening an article's page. xUnit
 * builds a new instance for each test, so every test starts from a fresh setup, which Dispose
 * removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using BeeFinityServer;
using Castle.DynamicProxy;
using Fentavex.TypicalManager.Connector.BeeFinity;
using Fentavex.TypicalManager.Connector.BeeFinity.Connector;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces.Mapper;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BeeFinity;
using Ninject;
using Xunit;

namespace TypicalManager.UnitTesting.Connector
{
    public class BeeFinityConnectorTests : IDisposable
    {
        /// <summary>
        /// This key matches the one in the catalogue data, so the server accepts it, while "wrong"
        /// is refused.
        /// </summary>
        private const string ApiKey = "key-1";
        /// <summary>
        /// The bfId of article A-1, whose custom field value refers to the Colour field by its
        /// refId.
        /// </summary>
        private const string KnownRefId = "22222222-2222-2222-2222-222222222222";
        /// <summary>
        /// The single quotes keep the verbatim string readable and become double quotes when the
        /// file is written. A-1 last changed on 2024-05-01 and B-2 on 2023-01-01, which decides
        /// what the date queries return.
        /// </summary>
        private const string Data = @"{ 'apiKey': 'key-1', 'company': { 'name': 'Acme', 'contentLanguages': [ 'en', 'de' ] },
  'customFields': [ { 'refId': '11111111-1111-1111-1111-111111111111', 'name': 'Colour', 'type': 'Text', 'translations': { 'de': { 'name': 'Farbe' } } } ],
  'articles': [
    { 'id': 1, 'bfId': '22222222-2222-2222-2222-222222222222', 'articleNumber': 'A-1', 'description': 'Relay', 'gtin': 4000000000001,
      'lastChanged': '2024-05-01T10:00:00', 'translations': { 'de': { 'description': 'Relais' } },
      'customFieldValues': [ { 'customField': '11111111-1111-1111-1111-111111111111', 'stringValue': 'red' } ] },
    { 'id': 2, 'bfId': '33333333-3333-3333-3333-333333333333', 'articleNumber': 'B-2', 'description': 'Fuse', 'lastChanged': '2023-01-01T08:00:00' } ] }";

        private readonly string fFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly CatalogueServer fServer;
        /// <summary>
        /// Tests change this context's key to "wrong" to make the server refuse later calls.
        /// </summary>
        private readonly TestContext fContext = new TestContext { ApiKey = ApiKey };
        private readonly IKernel fKernel = new StandardKernel(new DependencyModuleBeeFinity());

        public BeeFinityConnectorTests()
        {
            Directory.CreateDirectory(fFolder);
            string dataFile = Path.Combine(fFolder, "catalogue.json");
            // Turning every single quote into a double quote makes the text valid JSON, which
            // holds only while no value contains an apostrophe.
            File.WriteAllText(dataFile, Data.Replace('\'', '"'));
            fServer = new CatalogueServer(dataFile, CatalogueServer.FreePort());
            fServer.Start();
            // Binding the context as a constant means every connector sees the same object,
            // including later changes to its key. The URL provider is then pointed at the local
            // server's address.
            fKernel.Bind<IBeeFinityContext>().ToConstant(fContext);
            ((BeeFinityUrlProvider)fKernel.Get<IBeeFinityUrlProvider>()).BaseAddress = fServer.Url;
        }

        /// <summary>
        /// A connector is resolved on each access, so the language test keeps one instance to make
        /// its language apply to its own calls.
        /// </summary>
        private IBeeFinityConnector Connector => fKernel.Get<IBeeFinityConnector>();

        [Fact]
        public void SystemOptionsValidateTheApiKeyAndTheConnection()
        {
            // A valid key gives null, meaning no error, and a wrong key gives a non-empty message.
            Assert.Null(Connector.ValidateApiKey(ApiKey));
            Assert.False(string.IsNullOrWhiteSpace(Connector.ValidateApiKey("wrong")));
            Assert.True(Connector.ValidateConnection());
            Assert.Equal("Acme", Connector.GetCompanyName());
            Assert.Equal(new[] { "en", "de" }, Connector.GetContentLanguages());

            // Once the context holds a refused key, the connection check fails and the company
            // name comes back null.
            fContext.ApiKey = "wrong";
            Assert.False(Connector.ValidateConnection());
            Assert.Null(Connector.GetCompanyName());
        }

        [Fact]
        public void LookUpByArticleNumberReadsTheArticleWithItsCustomFieldValues()
        {
            var article = Connector.GetArticleByArticleNumber("A-1");

            Assert.Equal("Relay", article.Description);
            Assert.Equal(4000000000001, article.GTIN);
            // The data's time of day, 10:00, is not part of the date that comes back.
            Assert.Equal(new DateTime(2024, 5, 1), article.LastChangedDate);
            var value = Assert.Single(article.CustomFieldValueDtos);
            Assert.Equal("Colour", value.CustomField.Name);
            Assert.Equal("red", value.GetValueAsString());
            Assert.Null(Connector.GetArticleByArticleNumber("X-9"));
        }

        [Fact]
        public void LookUpByRefIdAnswersInTheConnectorsLanguage()
        {
            var connector = Connector;
            connector.Language = "de";

            var article = connector.GetArticleByRefId(KnownRefId);

            Assert.Equal("A-1", article.ArticleNumber);
            Assert.Equal("Relais", article.Description);
            Assert.Equal("Farbe", article.CustomFieldValueDtos.Single().CustomField.Name);
            // An unknown ref id gives null.
            Assert.Null(connector.GetArticleByRefId(Guid.Empty.ToString()));
        }

        [Fact]
        public void SyncMapsTheArticlesChangedSinceTheDateOntoTheLibrarysArticles()
        {
            // Only A-1 changed after 2024-01-01, since B-2 dates from 2023. From 2022 on, both
            // articles are returned.
            var changed = Assert.Single(Connector.GetArticleIdentifierDtosByDate(new DateTime(2024, 1, 1)));
            Assert.Equal(Guid.Parse(KnownRefId), changed.BfId);
            // UserDefined2's field setting has no external field, so the mapper must leave the
            // preset "kept" in place.
            var values = new Dictionary<string, object> { ["UserDefined2"] = "kept" };
            var article = Proxy<IArticle>(values);
            var setting = Proxy<IArticleSetting>(new Dictionary<string, object> { ["ArticleFieldSettings"] = new[]
            {
                Field("Article number", "ArticleNumber", Guid.Empty),
                Field("Description1", "Description", Guid.Empty),
                Field("UserDefined1", null, Guid.Parse("11111111-1111-1111-1111-111111111111")),
                Proxy<IArticleSettingField>(new Dictionary<string, object> { ["FieldName"] = "UserDefined2" })
            } });

            // The mapper writes each mapped field through SetArticleValue and the external ref id
            // through its property setter, and both land in the values dictionary.
            fKernel.Get<IArticleMapper>().MapArticleDtoToArticle(Connector.GetArticleByRefId(changed.BfId.ToString()), article, setting);

            Assert.Equal("A-1", values["Article number"]);
            Assert.Equal("Relay", values["Description1"]);
            Assert.Equal("red", values["UserDefined1"]);
            Assert.Equal("kept", values["UserDefined2"]);
            // The article's bfId is stored as its ExternalRefId.
            Assert.Equal(KnownRefId, values["ExternalRefId"]);
            Assert.Equal(2, Connector.GetArticleIdentifierDtosByDate(new DateTime(2022, 1, 1)).Length);

            fContext.ApiKey = "wrong";
            // With a refused key the query returns null, not an empty array.
            Assert.Null(Connector.GetArticleIdentifierDtosByDate(new DateTime(2024, 1, 1)));
        }

        [Fact]
        public void OpenArticleShowsTheCataloguePageOfTheArticle()
        {
            // The system's opener of web addresses is replaced by one that writes down the address it is given.
            string opened = Path.Combine(fFolder, "opened.txt");
            string opener = Path.Combine(fFolder, "xdg-open");
            // The script writes to a .tmp file and renames it, so the polling loop never reads a
            // half-written address.
            File.WriteAllText(opener, $"#!/bin/sh\necho \"$1\" > '{opened}.tmp' && mv '{opened}.tmp' '{opened}'\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{opener}\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder is placed first on PATH, so this opener is found before the system's own.
            Environment.SetEnvironmentVariable("PATH", fFolder + ":" + path);
            try
            {
                Connector.OpenBeeFinity("A-1");
                // Polls up to 100 times at 50 ms, about 5 seconds. If the file never appears, the
                // read below throws and the test fails.
                for (int i = 0; i < 100 && !File.Exists(opened); i++)
                    Thread.Sleep(50);
            }
            finally
            {
                // PATH is restored in finally, so other code in the process sees the original
                // value.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // Trim removes the newline that echo adds after the address.
            string page = new WebClient().DownloadString(File.ReadAllText(opened).Trim());
            Assert.Contains("A-1", page);
            Assert.Contains("Relay", page);
        }

        public void Dispose()
        {
            // The server is stopped before its folder, which holds the data file, is deleted.
            fServer.Dispose();
            fKernel.Dispose();
            Directory.Delete(fFolder, true);
        }

        /// <summary>
        /// Builds a field setting that maps the article field named by name either to a DTO
        /// property or, when customFieldId is not empty, to a custom field value.
        /// </summary>
        private static IArticleSettingField Field(string name, string property, Guid customFieldId) =>
            Proxy<IArticleSettingField>(new Dictionary<string, object>
            {
                ["FieldName"] = name,
                ["ExternalField"] = Proxy<IArticleSettingExternalField>(new Dictionary<string, object>
                    { ["PropertyName"] = property, ["BeeFinityCustomFieldId"] = customFieldId })
            });

        /// <summary>
        /// An object of the interface that keeps its properties, and SetArticleValue's values, in the given dictionary.
        /// </summary>
        private static T Proxy<T>(Dictionary<string, object> values) where T : class =>
            new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new ValuesInterceptor(values));

        private sealed class ValuesInterceptor : IInterceptor
        {
            private readonly Dictionary<string, object> fValues;

            public ValuesInterceptor(Dictionary<string, object> values)
            {
                fValues = values;
            }

            /// <summary>
            /// Both setters and SetArticleValue store the last argument. The key is the first
            /// argument for SetArticleValue, for example "Article number" for A-1, and the property
            /// name after "set_" for a setter, for example ExternalRefId. A getter returns the
            /// stored value if there is one. Otherwise a value-type result gets its default
            /// instance, since a proxy without a target cannot return null for one, and a
            /// reference-type result stays null.
            /// </summary>
            public void Intercept(IInvocation invocation)
            {
                string name = invocation.Method.Name;
                var arguments = invocation.Arguments;
                if (name == nameof(IArticle.SetArticleValue) || name.StartsWith("set_"))
                    fValues[name == nameof(IArticle.SetArticleValue) ? (string)arguments[0] : name.Substring(4)] = arguments[arguments.Length - 1];
                else if (name.StartsWith("get_") && fValues.TryGetValue(name.Substring(4), out object value))
                    invocation.ReturnValue = value;
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }

        private sealed class TestContext : IBeeFinityContext
        {
            /// <summary>
            /// "wrong" still counts as a key, so calls go out and the server refuses them.
            /// </summary>
            public bool HasApiKey => !string.IsNullOrWhiteSpace(ApiKey);
            public string ApiKey { get; set; }
            public string ApiLanguage => null;
        }
    }
}
