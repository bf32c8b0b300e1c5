/*
 * Delegates for selection-change events, TypicalWaitState progress and a typical count against a
 * total.
 */
namespace Fentavex.TypicalManager.Services
{
    public delegate void SelectionChangedHandler(object sender, ProgressEventArgs e);

    public delegate void ProgressHandler(TypicalWaitState progress);

    public delegate void TypicalCountCallback(int typical, int total);
}
