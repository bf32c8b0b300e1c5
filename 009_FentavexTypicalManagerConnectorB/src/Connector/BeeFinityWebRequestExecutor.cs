/*
 * Sends JSON GET requests to the catalogue's web service and turns the replies into objects,
 * checks an API key against the service, and opens addresses in the system's browser. Both typed
 * gets go through Get, which takes the key from the shared context along with an optional
 * language. Both Get and the key check go through Send, which builds the request and waits for the
 * response. Failures listed in IsRequestFailure are caught, so callers get null from Get, or a
 * message string from the key check, instead of an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Interface.BeeFinity;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Connector
{
    public class BeeFinityWebRequestExecutor : IBeeFinityWebRequestExecutor
    {
        /// <summary>
        /// The request header that carries the API key.
        /// </summary>
        public const string ApiKeyHeader = "X-Api-Key";

        /// <summary>
        /// The context whose ApiKey every Get sends; it may be null, and then requests go out
        /// without the key header.
        /// </summary>
        private readonly IBeeFinityContext fContext;

        public BeeFinityWebRequestExecutor(IBeeFinityContext context)
        {
            fContext = context;
        }

        /// <summary>
        /// No language is passed, so no Accept-Language header is sent.
        /// </summary>
        public T ExecuteWebRequest_Get<T>(string uri) where T : class => Get<T>(uri, null);

        /// <summary>
        /// The language goes out as the Accept-Language header, so the service can return
        /// translated values.
        /// </summary>
        public T ExecuteWebRequest_Get_TranslatedValue<T>(string uri, string language) where T : class => Get<T>(uri, language);

        /// <summary>
        /// Null when the catalogue accepts the key, else the reason it gave or why it could not be reached.
        /// </summary>
        public string ExecuteWebRequestForApiKeyValidation(string uri, string apiKey)
        {
            try
            {
                // HttpWebRequest throws WebException for an error status, so getting a response
                // here means the key was accepted; the body is disposed unread.
                using (Send(uri, apiKey, null))
                    return null;
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                // An error status comes with a response: its body is read as the service's reason,
                // and the status description is used when the body is blank.
                using (response)
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    string message = reader.ReadToEnd();
                    return string.IsNullOrWhiteSpace(message) ? response.StatusDescription : message;
                }
            }
            catch (Exception e) when (IsRequestFailure(e))
            {
                // No HTTP response at all, for example an unreachable host or a malformed address,
                // so the exception text is the reason.
                return e.Message;
            }
        }

        /// <summary>
        /// Opens the address with the program the system has for it (the web browser); on Unix that is xdg-open.
        /// </summary>
        public void Start(string uri)
        {
            if (uri == null)
                return;
            // On Unix the quoted address is passed straight to xdg-open; elsewhere shell execution
            // hands it to the registered program. Process.Start can return null when no new
            // process is started, hence ?.Dispose, which only releases the handle.
            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix
                ? new ProcessStartInfo("xdg-open", "\"" + uri + "\"") { UseShellExecute = false }
                : new ProcessStartInfo(uri) { UseShellExecute = true })?.Dispose();
        }

        private T Get<T>(string uri, string language) where T : class
        {
            try
            {
                // Always uses the context's key, not a caller's; the whole body is read as one
                // string before deserialising.
                using (var response = Send(uri, fContext?.ApiKey, language))
                using (var reader = new StreamReader(response.GetResponseStream()))
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
            catch (Exception e) when (IsRequestFailure(e) || e is JsonException)
            {
                // A failed request and malformed JSON both give null, the same result as a JSON
                // null body.
                return null;
            }
        }

        private static WebResponse Send(string uri, string apiKey, string language)
        {
            // WebRequest.Create throws UriFormatException or NotSupportedException for a malformed
            // address or an unknown scheme; both callers catch these through IsRequestFailure.
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Accept = "application/json";
            if (!string.IsNullOrEmpty(apiKey))
                request.Headers[ApiKeyHeader] = apiKey;
            if (!string.IsNullOrEmpty(language))
                request.Headers[HttpRequestHeader.AcceptLanguage] = language;
            // Blocks until the response arrives; an error status raises WebException instead of
            // returning.
            return request.GetResponse();
        }

        /// <summary>
        /// Exceptions of any other type are not caught and reach the caller.
        /// </summary>
        private static bool IsRequestFailure(Exception e) =>
            e is WebException || e is UriFormatException || e is ArgumentNullException || e is NotSupportedException;
    }
}
