/*
 * An import element for a panel value that only passes the value and its column and row indexes to
 * the base.
 */
namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// An imported panel name.
    /// </summary>
    public class ImportElementPanel : ImportElementBase
    {
        public ImportElementPanel(string value, int columnIndex, int rowIndex) : base(value, columnIndex, rowIndex)
        {
        }
    }
}
