using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software location details tree list
    /// </summary>
    public interface ISoftwareLocationTreeUC: IBaseDBTreeListUC
    {
        /// <summary>
        /// Raised when software generation should be done
        /// </summary>
        event UserControls.SoftwareLocationTreeUC.GenerateSoftware OnGenerateSoftware;

        /// <summary>
        /// Raised when software should be locked
        /// </summary>
        event UserControls.SoftwareLocationTreeUC.Lock OnLock;

        /// <summary>
        /// Raised when software should be unlocked
        /// </summary>
        event UserControls.SoftwareLocationTreeUC.Lock OnUnlock;
    }
}
