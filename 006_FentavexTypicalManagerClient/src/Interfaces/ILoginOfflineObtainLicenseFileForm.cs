using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Dialog that obtains the licence file of an offline activation.
    /// </summary>
    public interface ILoginOfflineObtainLicenseFileForm
    {
        DialogResult ShowDialog();
    }
}
