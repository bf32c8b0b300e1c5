/*
 * Delegate for callbacks that receive database progress as one message string.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    public delegate void DatabaseProgressEventHandler(string messages);
}
