using System;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Dialog that lists lines of text under a header and a description.
    /// </summary>
    public interface IGeneralListForm : IDisposable
    {
        DialogResult ShowDialog();
    }
}
