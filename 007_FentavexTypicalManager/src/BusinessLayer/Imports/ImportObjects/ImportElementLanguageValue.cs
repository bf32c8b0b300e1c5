namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// An imported text in one language; the language is the column's caption.
    /// </summary>
    public class ImportElementLanguageValue : ImportElementBase
    {
        public ImportElementLanguageValue(string value, int columnIndex, int rowIndex, string language) : base(value, columnIndex, rowIndex)
        {
            Language = language;
        }

        public string Language { get; }
    }
}
