/*
 * Describes one tab of a single-content tab view: its name, visibility and image.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System.Drawing;
    public interface ISingleContentTabPage
  {
    #region Properties
    string Name { get; }

    bool Visible { get; }

    Image Image { get; }

    #endregion Properties
  }
}
