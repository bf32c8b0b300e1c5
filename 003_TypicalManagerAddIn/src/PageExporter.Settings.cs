/*
 * Disposes the typical writer only on explicit disposal, always clearing its reference.
 */
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

namespace TypicalManager.AddIn;

internal partial class PageExporter
{
    private readonly GenerationOptions settings;

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            typicalWriter?.Dispose();
        typicalWriter = null;
    }
}
