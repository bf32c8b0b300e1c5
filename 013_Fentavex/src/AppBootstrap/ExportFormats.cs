namespace AppBootstrap
{
    public static class ExportFormats
    {
        /// <summary>
        /// The file kinds a rich-text document is exported to.
        /// </summary>
        public enum ExportFileTypes
        {
            Rtf,
            Epub,
            Rtvx,
            PlainText,
            GoogleDocs,
            Word2007,
            OpenDocument,
            Mht,
            WordHTML,
            PDF,
            WordML
        }
    }
}
