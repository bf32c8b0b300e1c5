/*
 * Runs web requests on URI strings: typed GETs (one with a language), an API key check that
 * returns a string, and Start.
 */
namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface IBeeFinityWebRequestExecutor
    {
        T ExecuteWebRequest_Get<T>(string uri) where T : class;
        T ExecuteWebRequest_Get_TranslatedValue<T>(string uri, string language) where T : class;
        string ExecuteWebRequestForApiKeyValidation(string uri, string apiKey);
        void Start(string uri);
    }
}
