/*
 * Imports what an I/O panel validation container holds.
 */
namespace Fentavex.TypicalManager.Interface.ImportExport
{
    public interface IIoPanelImporter
    {
        void Import(IIoPanelImportValidationContainer container);
    }
}
