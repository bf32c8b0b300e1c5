using System.Collections.Generic;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// A node of the tag tree an import builds from its rows (TreeHelpers.Flatten walks Children).
    /// </summary>
    public class ImportTagStructure
    {
        public List<ImportTagStructure> Children { get; } = new List<ImportTagStructure>();
    }

    /// <summary>
    /// A node of the project-structure tree an import builds from its rows.
    /// </summary>
    public class ImportProjectStructure
    {
        public List<ImportProjectStructure> Children { get; } = new List<ImportProjectStructure>();
    }
}
