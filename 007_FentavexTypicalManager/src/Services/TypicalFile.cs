namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A typical document file read from disk.
    /// </summary>
    public class TypicalFile
    {
        public TypicalFile(string name, string fileName, string text)
        {
            Name = name;
            FileName = fileName;
            Text = text;
        }

        public string Name { get; }

        public string FileName { get; }

        public string Text { get; }
    }
}
