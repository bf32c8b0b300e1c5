/*
 * Contract for a split control: the splitter position is read and written as a Point, each side's
 * caption is set separately, and SetColumnPanelHeight adjusts a panel height.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using Events;
    using static GuiSupport;

    public interface ISplitViewUC : IBaseUC, IDisposable, ISynchronizeInvoke
    {
    #region Properties

    Point SplitterLocation { get; set; }

    #endregion Properties

    #region Methods

    void SetLeftControlCaption(string caption);

    void SetRightControlCaption(string caption);

    void SetColumnPanelHeight();

    #endregion Methods
    }
}
