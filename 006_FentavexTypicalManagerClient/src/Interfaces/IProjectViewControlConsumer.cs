/*
 * Declares a consumer that can be asked to refresh its data.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProjectViewControlConsumer
    {
        void RefreshData();
    }
}
