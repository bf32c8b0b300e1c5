// Stand-in for the BeeFinity article-catalogue web service: a loopback HTTP server that answers the addresses the
// connector's URL provider builds, from a JSON data file, and refuses a wrong API key.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BeeFinityServer
{
    /// <summary>
    /// The data file holds "apiKey", "company" (name, contentLanguages), "customFields" (refId, name, type) and
    /// "articles" (the article fields, "customFieldValues" naming their field by refId, and "translations":
    /// language to the fields that differ in it).
    /// </summary>
    public sealed class CatalogueServer : IDisposable
    {
        private readonly HttpListener fListener = new HttpListener();
        private readonly JObject fData;

        public CatalogueServer(string dataFile, int port)
        {
            fData = JObject.Parse(File.ReadAllText(dataFile));
            Url = $"http://127.0.0.1:{port}/";
            fListener.Prefixes.Add(Url);
        }

        public string Url { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Start()
        {
            fListener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose() => fListener.Close();

        private void Listen()
        {
            while (fListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = fListener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string language = request.Headers["Accept-Language"];
            var query = request.QueryString;
            using (var response = context.Response)
            {
                if (path.StartsWith("/api/") && request.Headers["X-Api-Key"] != (string)fData["apiKey"])
                {
                    Write(response, 401, "text/plain", "Invalid API key.");
                    return;
                }
                JToken result = null;
                JObject article;
                switch (path)
                {
                    case "/api/company":
                        result = fData["company"];
                        break;
                    case "/api/customfields":
                        result = new JArray(Items("customFields").Select(f => Translate(f, language)));
                        break;
                    case "/api/articles":
                        article = FindArticle(query["number"], query["refId"]);
                        result = article == null ? null : Translate(article, language, "customFieldValues");
                        break;
                    case "/api/articles/changed":
                        var since = DateTime.Parse(query["since"], CultureInfo.InvariantCulture);
                        result = new JArray(Items("articles").Where(a => (DateTime)a["lastChanged"] >= since)
                            .Select(a => new JObject(a.Properties().Where(p => new[] { "id", "gtin", "twoBaId", "bfId", "erpNumber" }
                                .Contains(p.Name, StringComparer.OrdinalIgnoreCase)))));
                        break;
                    case "/api/articles/customfieldvalues":
                        article = FindArticle(null, query["refId"]);
                        result = article == null ? null : new JArray(Items(article, "customFieldValues").Select(v => FieldValue(v, language)));
                        break;
                    case "/app":
                        Write(response, 200, "text/html", Page((string)fData["company"]?["name"], null));
                        return;
                    case "/app/article":
                        article = FindArticle(query["number"], null);
                        if (article != null)
                        {
                            Write(response, 200, "text/html", Page((string)article["articleNumber"], (string)article["description"]));
                            return;
                        }
                        break;
                }
                if (result == null)
                    Write(response, 404, "text/plain", "Not found.");
                else
                    Write(response, 200, "application/json", result.ToString());
            }
        }

        private JObject FindArticle(string number, string refId) =>
            Items("articles").FirstOrDefault(a => number != null ? (string)a["articleNumber"] == number
                : Guid.TryParse(refId, out Guid id) && Guid.TryParse((string)a["bfId"], out Guid bfId) && id == bfId);

        private JObject FieldValue(JObject value, string language)
        {
            var result = (JObject)value.DeepClone();
            var field = Items("customFields").FirstOrDefault(f => (string)f["refId"] == (string)value["customField"]);
            result["customField"] = field == null ? null : Translate(field, language);
            return result;
        }

        /// <summary>
        /// A copy of the item in the given language, without its translations and the left-out members.
        /// </summary>
        private static JObject Translate(JObject item, string language, params string[] leftOut)
        {
            var result = (JObject)item.DeepClone();
            if (language != null && result["translations"]?[language] is JObject translated)
                result.Merge(translated);
            foreach (var name in leftOut.Concat(new[] { "translations" }))
                result.Remove(name);
            return result;
        }

        private JObject[] Items(string name) => Items(fData, name);

        private static JObject[] Items(JObject owner, string name) => (owner[name] as JArray)?.OfType<JObject>().ToArray() ?? new JObject[0];

        private static string Page(string title, string text) =>
            $"<html><body><h1>{WebUtility.HtmlEncode(title)}</h1><p>{WebUtility.HtmlEncode(text)}</p></body></html>";

        private static void Write(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            // Each answer closes its connection, so no client reuses one that the listener has dropped.
            response.KeepAlive = false;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
