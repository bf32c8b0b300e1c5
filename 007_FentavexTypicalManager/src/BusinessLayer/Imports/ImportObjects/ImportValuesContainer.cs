namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The merge results of an imported table of values (articles).
    /// </summary>
    public class ImportValuesContainer : ImportContainer
    {
        public ImportValuesContainer(int rows, int columns) : base(rows, columns)
        {
        }
    }
}
