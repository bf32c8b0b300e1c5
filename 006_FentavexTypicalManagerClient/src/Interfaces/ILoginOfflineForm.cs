using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Dialog of the offline licence activation.
    /// </summary>
    public interface ILoginOfflineForm
    {
        DialogResult ShowDialog();
    }
}
