/*
 * Builds the catalogue URLs from BaseAddress. API calls go under "api/", while application pages
 * hang directly off the base. Every parameter is escaped, and a blank base makes every getter
 * return null.
 */
using System;
using System.Configuration;
using System.Globalization;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Connector
{
    public class BeeFinityUrlProvider : IBeeFinityUrlProvider
    {
        /// <summary>
        /// The application setting that holds the catalogue's base address.
        /// </summary>
        public const string BaseAddressSetting = "BeeFinityUrl";

        /// <summary>
        /// Starts from the application setting; without it no address is built and every request fails.
        /// </summary>
        public string BaseAddress { get; set; } = ConfigurationManager.AppSettings[BaseAddressSetting];

        public string GetUri_ArticleById(string articleNumber) => Api("articles?number=" + Escape(articleNumber));

        public string GetUri_ArticleByRefId(string refId) => Api("articles?refId=" + Escape(refId));

        public string GetUri_ArticlesByLastChangedDate(DateTime lastChangedDate) =>
            Api("articles/changed?since=" + Escape(lastChangedDate.ToString("s", CultureInfo.InvariantCulture)));

        public string GetUri_ArticleCustomFieldValues(string articleRefId) => Api("articles/customfieldvalues?refId=" + Escape(articleRefId));

        public string GetUri_CompanyNameCurrent() => Api("company");

        public string GetUri_CustomFields() => Api("customfields");

        public string GetUri_OpenApplication(string companyName) => Address("app?company=" + Escape(companyName));

        public string GetUri_OpenApplicationByArticle(string articleNumber) => Address("app/article?number=" + Escape(articleNumber));

        private string Api(string path) => Address("api/" + path);

        /// <summary>
        /// Trailing slashes are trimmed, so a base with or without one gets exactly one slash
        /// before the path.
        /// </summary>
        private string Address(string path) => string.IsNullOrWhiteSpace(BaseAddress) ? null : BaseAddress.TrimEnd('/') + "/" + path;

        /// <summary>
        /// Null becomes empty, giving e.g. "number=" with no value. Reserved characters are
        /// percent-encoded, so "A&amp;B" becomes "A%26B".
        /// </summary>
        private static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);
    }
}
