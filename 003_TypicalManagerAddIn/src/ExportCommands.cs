/*
 * Static command holder keeping one shared PageExporter reference.
 */
namespace TypicalManager.AddIn;

public static class ExportCommands
{
    private static PageExporter pageExporter;
}
