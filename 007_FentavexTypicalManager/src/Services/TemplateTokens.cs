namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Shared literal tokens used in templates.
    /// </summary>
    internal static class TemplateTokens
    {
        public const string SystemName = "system";
        public const string HardwareProductName = "Hardware product";

        // List of characters to trim when initializing the ProductItemDesignation CalculatedAttribute.
        public const char Separator = '.';
        /// <summary>
        /// A template token runs from "&lt;%" to the first following "&gt;". See the pattern in
        /// TemplateRegexPatterns.
        /// </summary>
        public const string TemplateOpenTag = "<%";
        public const string TemplateCloseTag = ">";
    }
}
