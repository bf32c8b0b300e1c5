/*
 * Translates a GUI progress report into API event arguments. The constructor only maps the
 * report's WaitAction onto SynchronizationAction. Nothing here reads counts from the progress
 * object, so Current and Total stay 0 until a caller assigns them through their public setters.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Api.Service;

public class SynchronizationProgressEventArgs
{
    internal SynchronizationProgressEventArgs(GuiActionProgress progress)
    {
        Set(progress);
    }

    public int Current { get; set; }

    public int Total { get; set; }

    public SynchronizationAction SynchronizationAction { get; set; }

    /// <summary>
    /// Each listed WaitAction maps to the SynchronizationAction with the same name. Any other value
    /// reaches the default branch and is reported as Synchronizing, so SynchronizationAction is
    /// always set once construction ends.
    /// </summary>
    private void Set(GuiActionProgress progress)
    {
        switch (progress.WaitAction)
        {
            case WaitAction.Loading:
                {
                    SynchronizationAction = SynchronizationAction.Loading;
                    break;
                }

            case WaitAction.Saving:
                {
                    SynchronizationAction = SynchronizationAction.Saving;
                    break;
                }

            case WaitAction.Deleting:
                {
                    SynchronizationAction = SynchronizationAction.Deleting;
                    break;
                }

            case WaitAction.Copying:
                {
                    SynchronizationAction = SynchronizationAction.Copying;
                    break;
                }

            case WaitAction.Divide:
                {
                    SynchronizationAction = SynchronizationAction.Divide;
                    break;
                }

            case WaitAction.Updating:
                {
                    SynchronizationAction = SynchronizationAction.Updating;
                    break;
                }

            case WaitAction.Inserting:
                {
                    SynchronizationAction = SynchronizationAction.Inserting;
                    break;
                }

            case WaitAction.Processing:
                {
                    SynchronizationAction = SynchronizationAction.Processing;
                    break;
                }

            default:
                {
                    SynchronizationAction = SynchronizationAction.Synchronizing;
                    break;
                }
        }
    }
}
