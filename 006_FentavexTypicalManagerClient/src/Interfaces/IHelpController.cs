using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  /// <summary>
  /// Opens the program's help.
  /// </summary>
  public interface IHelpController
  {
    /// <summary>
    /// Shows the help topic of the screen with the given form tag.
    /// </summary>
    void ShowHelpContent(int formTag, Control owner);
    void OpenTypicalManagerSupportForums();
    void OpenTypicalManagerUserForums();
  }
}
