/*
 * Describes a tab page: its name, settable visibility, tag and image, plus the base control it
 * hosts, which ties a page to its content.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System.Drawing;
    using DevExpress.XtraTab;

    public interface ITabPage
    {
        #region Properties

        string Name { get; }

        bool Visible { get; set; }

        object Tag { get; }

        IBaseUC Control { get; }

        Image Image { get; }

        #endregion Properties
    }
}
