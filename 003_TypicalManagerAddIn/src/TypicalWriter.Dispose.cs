namespace TypicalManager.AddIn;

internal partial class TypicalWriter
{
    /// <summary>
    /// Ready while a drawing is open in this writer.
    /// </summary>
    private bool CheckIsReady() => !disposed && database != null;

    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
            return;
        if (disposing)
        {
            document?.Dispose();
            database?.Dispose();
            objectIds?.Clear();
        }
        document = null;
        database = null;
        documentManager = null;
        disposed = true;
    }
}
