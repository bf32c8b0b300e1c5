/*
 * Kinds of synchronization step, numbered implicitly from Loading as 0 to Synchronizing as 8.
 */
namespace Fentavex.TypicalManager.Api.Service;

public enum SynchronizationAction
{
    Loading,
    Saving,
    Deleting,
    Copying,
    Divide,

    Updating,
    Inserting,

    Processing,

    Synchronizing
}
