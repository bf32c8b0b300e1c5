/*
 * Defines two BeeFinity event argument types. One carries company name, API key, languages and the
 * selected language. The other takes an API key and has settable company name, languages and
 * message.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Events
{
    public class CompanyStandardBeeFinityEventArgs : EventArgs
    {
        public CompanyStandardBeeFinityEventArgs() { }

        public string CompanyName { get; set; }

        public string ApiKey { get; set; }

        public IEnumerable<string> Languages { get; set; }

        public string SelectedLanguage { get; set; }
    }

    public class ValidateBeeFinityEventArgs : EventArgs
    {
        public ValidateBeeFinityEventArgs(string apiKey)
        {
            ApiKey = apiKey;
        }

        public string CompanyName { get; set; }

        public IEnumerable<string> Languages { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Validation counts as passed when Message is null, empty or whitespace.
        /// </summary>
        public bool IsValid => string.IsNullOrWhiteSpace(Message); 

        public string ApiKey { get; }
    }
}
