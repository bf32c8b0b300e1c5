using System.Collections.Generic;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// One sheet row of the I/O text import: its texts per language and its default flag.
    /// </summary>
    public class ImportRowIoSymbolic
    {
        public ImportElementBase ImportDefault { get; set; }

        public List<ImportElementLanguageValue> ImportIoTexts { get; } = new List<ImportElementLanguageValue>();
    }
}
