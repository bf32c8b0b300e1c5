using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Chooses whether imported articles are matched by display name or by import name.
    /// </summary>
    public enum ArticleImportType
    {
        ByDisplayName,
        ByImportName,
        TypicalImport,
        // The article screen's name for the import by import name.
        ByAlias = ByImportName
    }
}
