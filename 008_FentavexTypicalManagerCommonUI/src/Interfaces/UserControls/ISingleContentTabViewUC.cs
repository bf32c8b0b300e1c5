namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Events;
    using static GuiSupport;

    /// <summary>
    /// Tab view where every tab controls the visibility of one shared content control.
    /// </summary>
    public interface ISingleContentTabViewUC : ITabViewUCBase, IBaseUC, IDisposable, ISynchronizeInvoke
    {
    #region Events

    /// <summary>
    /// Raised when the selected tab changes.
    /// </summary>
    event SingleTabPageChangedEventHandler OnTabPageChanged;

    #endregion Events

    #region Methods
    /// <summary>
    /// Initializes the tab page contents.
    /// </summary>
    /// <param name="content">userControl in which the tabPages will control the visibility of the contents.</param>
    /// <param name="tabPages">List of TabPages to be added</param>
    void InitializeTabPages(IBaseUC content, IEnumerable<ISingleContentTabPage> tabPages);
    #endregion Methods
    }
}
