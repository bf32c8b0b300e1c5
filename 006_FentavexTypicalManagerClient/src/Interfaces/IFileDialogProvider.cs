/*
 * Wraps save and open file dialogs, returning the DialogResult and the chosen path as an out
 * value.
 */
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFileDialogProvider
	{
		DialogResult ShowSaveFileDialog(string fileName, string filter, out string selectedPath);
		DialogResult ShowOpenFileDialog(string fileName, string filter, out string selectedPath);
	}
}
