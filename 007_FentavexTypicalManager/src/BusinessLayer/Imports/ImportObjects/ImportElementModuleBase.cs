namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// An imported module reference that attribute elements belong to.
    /// </summary>
    public class ImportElementModuleBase : ImportElementBase
    {
        public ImportElementModuleBase(string value, int columnIndex, int rowIndex) : base(value, columnIndex, rowIndex)
        {
        }
    }
}
